// Stand-in for the AutoFade script (a level load behind a fade to a colour). Nothing is drawn, as
// there is no renderer; only the timing of the load is kept.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour
{
    static AutoFade fading;

    /// <summary>
    /// Waits fadeOutTime, loads the level, waits fadeInTime and ends; a call while a fade runs is ignored.
    /// </summary>
    public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color)
    {
        if (fading)
            return;
        var fadeObject = new GameObject("AutoFade");
        DontDestroyOnLoad(fadeObject);
        fading = fadeObject.AddComponent<AutoFade>();
        fading.StartCoroutine(fading.Fade(levelName, fadeOutTime, fadeInTime));
    }

    IEnumerator Fade(string levelName, float fadeOutTime, float fadeInTime)
    {
        yield return new WaitForSeconds(fadeOutTime);
        Application.LoadLevel(levelName);
        yield return new WaitForSeconds(fadeInTime);
        Destroy(gameObject);
    }
}
