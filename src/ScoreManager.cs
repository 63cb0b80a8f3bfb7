using UnityEngine;

public class ScoreManager : MonoBehaviour {

    /// <summary>
    /// Adds to the score (negative points take away) and saves it.
    /// </summary>
    public static void AddPoints(int pointsToAdd, Transform source)
    {
        GetScore.score += pointsToAdd;
        PlayerPrefs.SetInt("CurrentPlayerScore", GetScore.score);
    }
}
