/*
 * Opens the url field through Application.OpenURL when this object's collider is clicked.
 */
using UnityEngine;

public class GoToUrl : MonoBehaviour {

    public string url;

	void OnMouseDown () {
        Application.OpenURL(url);
    }
}
