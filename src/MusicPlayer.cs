/*
 * Keeps a single MusicPlayer alive across scene loads; any later copy destroys its own object in
 * Awake.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

    static MusicPlayer _instance;
    // Use this for initialization
    void Awake ()
    {
	    if (_instance)
        {
            Destroy(gameObject);
        }
        else
        {
            _instance = this;
        }
        DontDestroyOnLoad(gameObject);
	}
}
