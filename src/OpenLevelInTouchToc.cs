/*
 * Screen shown between attempts. Escape loads levelToOpen2, and gotoPlayLevel loads the level name
 * stored under "levelToOpen" by LevelManager or LevelLoader.
 */
using UnityEngine;


public class OpenLevelInTouchToc : MonoBehaviour {

    string levelToOpen;

    public string levelToOpen2;

    // Use this for initialization
    void Start()
    {
        AdmobVNTIS_Interstitial ad = AdmobVNTIS_Interstitial._get();
        if (ad != null)
        {
            ad.OnAdOpened += callThisMethodWhenAdOpened;
        }

        levelToOpen = PlayerPrefs.GetString("levelToOpen");

    }

    // Update is called once per frame
    void Update () {

        escapeButton();
    }

    public void escapeButton()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AutoFade.LoadLevel(levelToOpen2, 0.5f, .5f, Color.black);
        }

    }

    void callThisMethodWhenAdOpened()
    {
    }

    public void gotoPlayLevel()
    {
        // Re-read here rather than taken from Start, so the most recently stored name is used.
        levelToOpen = PlayerPrefs.GetString("levelToOpen");
        Application.LoadLevel(levelToOpen);

        // A stored 1 under "fromKillPlayer" skips the interstitial; otherwise it is shown and the
        // key is written as 0.
        if (PlayerPrefs.GetInt("fromKillPlayer") != 1)
        {
            AdmobVNTIS_Interstitial._showInterstitialImmediately();
            print("gotoPlayLevel Interstitial showed");
            PlayerPrefs.SetInt("fromKillPlayer", 0);

        }


    }
}
