/*
 * A clickable toggle for all game audio. Clicking flips M_Mute and stores it as 1 or 0 under
 * "MuteSounds". Every Update reads that key back and sets AudioListener.volume to 0 or 1. It then
 * swaps this object's sprite using the buttonUp or buttonDown sprite of the ButtonOnClick on the
 * "MutAllSounds" object.
 */
using UnityEngine;

public class MuteSounds : MonoBehaviour {

    public bool M_Mute;

    public Sprite buttonDown;
    public Sprite buttonUp;

    public AudioSource ClickSound;


    int muteValue;
    bool isMuted;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {

        CheckThatSound();
    }


    void OnMouseDown()
    {
        
        // The flip starts from the value Update last read from PlayerPrefs, so the toggle and the
        // stored key stay in step.
        M_Mute = !M_Mute;


        if (M_Mute)
        {
            PlayerPrefs.SetInt("MuteSounds", 1);

        }

        else
        {
            PlayerPrefs.SetInt("MuteSounds", 0);

        }


    }

    public bool SoundsStatus()
    {

        // A missing key reads as 0, so sounds start unmuted.
        muteValue = PlayerPrefs.GetInt("MuteSounds");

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
        GameObject buttonObject = GameObject.Find("MutAllSounds");


        ButtonOnClick button = buttonObject.GetComponent<ButtonOnClick>();

        SpriteRenderer renderer = this.gameObject.GetComponent<SpriteRenderer>();

        M_Mute = SoundsStatus();

        if (M_Mute)
        {
            // AudioListener.volume is global, so 0 silences every source in the scene.
            AudioListener.volume = 0;
            renderer.sprite = button.buttonUp;
        }

        else
        {
            AudioListener.volume = 1;
            renderer.sprite = button.buttonDown;
        }

    }
}
