using UnityEngine;
using UnityEngine.UI;

public class GetDisplayCoins : MonoBehaviour {

    Text text;

    public static int coins;
	// Use this for initialization
	void Start () {

        text = GetComponent<Text>();
        // A missing key reads 0. The text is set once here and not refreshed.
        coins = PlayerPrefs.GetInt("CurrentPlayerCoins");
        text.text = "X  " + coins;
        
    }
	
	// Update is called once per frame
	void Update ()                      
    {
    }
}
