/*
 * Toggles only the music AudioSource on the object named "MainMusic". Clicks flip M_Mute and store
 * 1 or 0 under "LevelMusic". Each Update reads the key back, mutes or unmutes that source, and
 * swaps this object's sprite using the ButtonOnClick on "MuteMusicLevel". LevelManager reads the
 * same key to mute steveGameObject during play.
 */
using UnityEngine;

public class MuteSpecificAudio : MonoBehaviour {

    GameObject steveGameObject;

    public bool M_Mute;

    int muteValue;
    bool isMuted;



    // Use this for initialization
    void Start () {
        // Looked up once here; CheckThatSound uses it from the first Update on.
        steveGameObject = GameObject.Find("MainMusic");

    }
	
	// Update is called once per frame
	void Update () {

        CheckThatSound();
        
    }


    void OnMouseDown()
    {


        // Flips from the value Update last read, keeping the toggle in step with the stored key.
        M_Mute = !M_Mute;


        if (M_Mute)
        {
            PlayerPrefs.SetInt("LevelMusic", 1);

        }

        else
        {
            PlayerPrefs.SetInt("LevelMusic", 0);

        }



    }


    public bool LevelMusicStatus()
    {



        // A missing key reads as 0, so music starts unmuted.
        muteValue = PlayerPrefs.GetInt("LevelMusic");

        if (muteValue == 1)


        {

            isMuted = true;



        }

        else
        {

            isMuted = false;

        }



        return isMuted;

        

    }

    void CheckThatSound()
    {
        GameObject buttonObject = GameObject.Find("MuteMusicLevel");


        ButtonOnClick button = buttonObject.GetComponent<ButtonOnClick>();

        SpriteRenderer renderer = this.gameObject.GetComponent<SpriteRenderer>();

        M_Mute = LevelMusicStatus();

        // Unlike MuteSounds, AudioListener.volume is left alone, so other sounds keep playing.
        if (M_Mute)
        {
            AudioSource audio = steveGameObject.GetComponent<AudioSource>();
            audio.mute = true;
            renderer.sprite = button.buttonUp;
        }

        else
        {
            AudioSource audio = steveGameObject.GetComponent<AudioSource>();
            audio.mute = false;

            renderer.sprite = button.buttonDown;
        }


    }

}
