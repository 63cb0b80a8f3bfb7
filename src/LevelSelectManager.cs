using UnityEngine;

/// <summary>
/// Holds level names, unlock tags and lock objects set in the Inspector.
/// </summary>
public class LevelSelectManager : MonoBehaviour {


    public string[] levelsName;
    public string[] levelsTags;

    public GameObject[] locks;//The locks

    // Update is called once per frame
    void Update () {
	
	}
}
