/*
 * On click, fills in missing or non-positive saved lives, health and max health with the inspector
 * values. It also sets a missing score to 0, unlocks level1Tag and loads startLevel through
 * AutoFade.
 */
using UnityEngine;

public class NewGameButton : MonoBehaviour {

    public string startLevel;
    public string levelSelect;

    public int playerLives;
    public int playerHealth;

    public string level1Tag;





    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {



        // Resets timeScale to 1 every frame, so a scene reached with time paused runs normally
        // here.
        Time.timeScale = 1f;


    }

    void OnMouseDown()
    {
        // Existing positive values are kept: with playerLives 3, a saved 2 stays 2, while 0 or no
        // key becomes 3.
        if (!PlayerPrefs.HasKey("PlayerCurrentLives") || PlayerPrefs.GetInt("PlayerCurrentLives") <= 0)
        {
            PlayerPrefs.SetInt("PlayerCurrentLives", playerLives);
        }


        // Score has no <= 0 check, so any saved score, negative included, carries over.
        if (!PlayerPrefs.HasKey("CurrentPlayerScore"))
        {
            PlayerPrefs.SetInt("CurrentPlayerScore", 0);
        }

        if (!PlayerPrefs.HasKey("PlayerCurrentHealth") || PlayerPrefs.GetInt("PlayerCurrentHealth") <= 0)
        {
            PlayerPrefs.SetInt("PlayerCurrentHealth", playerHealth);
        }

        if (!PlayerPrefs.HasKey("PlayerMaxHealth") || PlayerPrefs.GetInt("PlayerMaxHealth") <= 0)
        {
            PlayerPrefs.SetInt("PlayerMaxHealth", playerHealth);
        }
        
        PlayerPrefs.SetInt(level1Tag, 1);

        AutoFade.LoadLevel(startLevel, 0.5f, .5f, Color.black);
    }


}
