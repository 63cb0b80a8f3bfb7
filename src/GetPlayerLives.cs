using UnityEngine;
using UnityEngine.UI;

public class GetPlayerLives : MonoBehaviour {

    public static int Lives;
    Text text;

    // Use this for initialization
    void Start () {

        text = GetComponent<Text>();
        Lives = PlayerPrefs.GetInt("PlayerCurrentLives");
    }

    // Update is called once per frame
    void Update () {
        // Refreshed every frame so changes to the static Lives show up.
        text.text = "X " + Lives;

    }

}
