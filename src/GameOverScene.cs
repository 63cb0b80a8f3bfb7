/*
 * Game-over screen that calls _showBanner on start and hands levelToOpen to AutoFade.LoadLevel,
 * either when Escape is pressed or from GotoMainMenu.
 */
using UnityEngine;

public class GameOverScene : MonoBehaviour {

    public string levelToOpen;

    private void Start() {
        AdmobVNTIS._showBanner();
    }

    // Update is called once per frame
    void Update () {
	
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            AutoFade.LoadLevel(levelToOpen, 0.5f, .5f, Color.black);
        }

	}

    public void GotoMainMenu()
    {
        AutoFade.LoadLevel(levelToOpen, 0.5f, .5f, Color.black);

    }
}
