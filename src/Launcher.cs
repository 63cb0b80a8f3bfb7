/*
 * Waits three seconds after Start, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;

public class Launcher : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(launch());
    }

    IEnumerator launch()
    {
        yield return new WaitForSeconds(3);

        Application.LoadLevel(1);

    }
}
