using UnityEngine;

public class LevelScript : MonoBehaviour {

    private void Start()
    {
        AdmobVNTIS._showBanner();
    }

    // Update is called once per frame
    void Update () {
	
        // Escape on this scene quits the application rather than going back.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
