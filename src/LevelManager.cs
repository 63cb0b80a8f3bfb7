/*
 * Handles the player's death and the level music's mute state. RespawnPlayer starts
 * RespawnPlayerCo, which plays the death sound and stops the music on steveGameObject. It then
 * freezes and hides the player, spawns a death particle beside it and deducts pointPenaltyOnDeath.
 * After respawnDelay it restores full health, saves the current scene name under "levelToOpen" and
 * loads "Touch To Countinue". Every Update also calls _hideBanner and re-reads "LevelMusic" to
 * mute or unmute steveGameObject's AudioSource.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {


    public GameObject currentCheckpoint;
    PlayerController player;

    public GameObject deathParticle;
	public GameObject respawnParticle;

    public int pointPenaltyOnDeath;

    public float respawnDelay;
    private float particleOffset;

    public HealthManager healthmanager;
    public GameObject steveGameObject;


    public bool M_Mute;
    int muteValue;
    bool isMuted;

    CameraController2 cameraController;

    public AudioSource PlayerDeathSound;





    // Use this for initialization
    void Start () {


        player = FindObjectOfType<PlayerController>();
        cameraController = FindObjectOfType<CameraController2>();
        healthmanager = FindObjectOfType<HealthManager>();
        
        
        // Removes the object named "MainMusic", the same name MuteSpecificAudio looks up for its
        // music source.
        Destroy(GameObject.Find("MainMusic"));
    }




    // Update is called once per frame
    void Update () {
        AdmobVNTIS._hideBanner();
        CheckThatSound();
    }

	public void RespawnPlayer()
	{
        // Started by name, so StopCoroutine with the same string can cancel it; KillPlayer calls
        // this on contact.
        StartCoroutine ("RespawnPlayerCo");
	}

    /// <summary>
    /// Moves the player to layer 15 and stops its Animator for five seconds. It then gives an
    /// upward velocity of 5, restores layer 9 and spawns respawnParticle.
    /// </summary>
    public IEnumerator RespawnPlayerCo2 ()
    {


        player.GetComponent<Transform>().gameObject.layer = 15;
        player.GetComponent<Animator>().enabled = false;

        yield return new WaitForSeconds(5f);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(player.GetComponent<Rigidbody2D>().velocity.x, 5f);

        player.GetComponent<Animator>().enabled = true;
        player.GetComponent<Transform>().gameObject.layer = 9;
        
        Instantiate(respawnParticle, player.transform.position, player.transform.rotation);

    }


    public IEnumerator RespawnPlayerCo ()
	{
        PlayerDeathSound.Play();

        AudioSource audio = steveGameObject.GetComponent<AudioSource>();
        audio.Stop();

        cameraController.IsFollowing = false;
        player.canfire = false;

            // The particle sits 0.6 units behind the player's facing: a player at x 10 with
            // positive scale gets it at 9.4, a flipped one at 10.6.
            particleOffset = .6f;
            if(player.transform.localScale.x < 0)
            {
                particleOffset = -particleOffset;
            }

        Instantiate(deathParticle, new Vector3(player.transform.position.x - particleOffset, player.transform.position.y, player.transform.position.z), player.transform.rotation);
	
        // Disabling the controller and renderer and zeroing gravity and velocity keep the body
        // still and invisible during respawnDelay.
        player.enabled = false;

        player.GetComponent<Renderer>().enabled = false;
        player.GetComponent<Rigidbody2D> ().gravityScale = 0f;
		player.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;


        // The penalty is applied as negative points through ScoreManager.AddPoints.
        ScoreManager.AddPoints(-pointPenaltyOnDeath, transform);
		
        yield return new WaitForSeconds(respawnDelay);

        healthmanager.FullHealth();

        // Saving the loaded scene name here lets OpenLevelInTouchToc.gotoPlayLevel reload this
        // same level.
        PlayerPrefs.SetString("levelToOpen", Application.loadedLevelName);
        AutoFade.LoadLevel("Touch To Countinue", 0.5f, .5f, Color.black);

    }

    void CheckThatSound()
    {
        M_Mute = LevelMusicStatus();

        if (M_Mute)
        {
            AudioSource audio = steveGameObject.GetComponent<AudioSource>();
            audio.mute = true;
        }
        else
        {
            AudioSource audio = steveGameObject.GetComponent<AudioSource>();
            audio.mute = false;

        }
    }




    /// <summary>
    /// Returns true only when "LevelMusic" holds 1; a missing key reads as 0 and so means unmuted.
    /// </summary>
    public bool LevelMusicStatus()
    {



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
}
