using UnityEngine;
using UnityEngine.UI;

public class GetScore : MonoBehaviour {

    public static int score;
    Text text;

    // Use this for initialization
    void Start () {

        text = GetComponent<Text>();
        score = PlayerPrefs.GetInt("CurrentPlayerScore");
        // A negative saved score is shown as 0; a missing key also reads 0.
        if (score < 0) {
            score = 0;
        }
        text.text = string.Empty+score;
    }

    // Update is called once per frame
    void Update () {
	
    }
}
