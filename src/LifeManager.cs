/*
 * Adds one life to the shared lives count and saves it to the prefs.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {

    public void GiveLife()
    {
        GetPlayerLives.Lives++;
        PlayerPrefs.SetInt("PlayerCurrentLives", GetPlayerLives.Lives);
    }
}
