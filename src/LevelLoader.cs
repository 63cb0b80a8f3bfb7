/*
 * Ends a level when a collider named "Player" enters the trigger: it flags the player as finished
 * and sets playerGo. From then on each Update pushes the player right at 4 units per second and
 * calls LoadLevel. LoadLevel records progress in PlayerPrefs and starts goToLevel. goToLevel plays
 * the end sound once, stops the music, detaches camera and input, waits five seconds, then loads
 * levelToLoad through AutoFade.
 */
using UnityEngine;

using System.Collections;



public class LevelLoader : MonoBehaviour {



	public bool PlayerInZone;



	public string levelToLoad;

	public string nextLevel;

	public string levelTag;

    PlayerController player;

    CameraController2 cameraController;

    public AudioSource EndLevelSoundEffect;
    public AudioSource LevelMusic;


    public int nextLevelNum;
    bool playerGo;
    bool hasPlayed = false;






    // Use this for initialization






    void Start () {

		PlayerInZone = false;

        player = FindObjectOfType<PlayerController>();

        cameraController = FindObjectOfType<CameraController2>();



    }



	void Update()

	{

        if (playerGo)
        {
            playerGotoLevel();
            // playerGo is never cleared, so this runs every frame and starts a new goToLevel each
            // time; hasPlayed limits the end sound to one play.
            LoadLevel();
        }

    }






    public void LoadLevel()

	{

		// Marks levelTag as reached with 1 and stores nextLevel under "levelToOpen" and
		// nextLevelNum under "LevelNum".
		PlayerPrefs.SetInt(levelTag, 1);

		PlayerPrefs.SetString("levelToOpen", nextLevel);

        PlayerPrefs.SetInt("LevelNum", nextLevelNum);

		StartCoroutine (goToLevel ());

	}





    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.name == "Player")
        {
            player.levelfinish = true;
            playerGo = true;


        }

      

    }



    public IEnumerator goToLevel()



    {

        // hasPlayed keeps the many goToLevel runs from restarting the sound after it finishes.
        if (!EndLevelSoundEffect.isPlaying && !hasPlayed)
        {

            EndLevelSoundEffect.Play();
            hasPlayed = true;
        }

        LevelMusic.Stop();
        cameraController.IsFollowing = false;
        player.IsControlled = false;
        yield return new WaitForSeconds (5f);






        AutoFade.LoadLevel(levelToLoad, 0.5f, .5f, Color.black);



    }

    protected void playerGotoLevel()

    {
        // Only the x velocity is overwritten, so the y velocity from physics is kept.
        var movex = 4f;

        player.GetComponent<Rigidbody2D>().velocity = new Vector2(movex, player.GetComponent<Rigidbody2D>().velocity.y);

    }



}
