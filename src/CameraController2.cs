using UnityEngine;

public class CameraController2 : MonoBehaviour {

    // Cleared on death and at the level end, so the camera stays put.
    public bool IsFollowing = true;
}
