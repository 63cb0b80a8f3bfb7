using UnityEngine;

/// <summary>
/// Holds the two sprites of a toggle button; MuteSounds and MuteSpecificAudio swap them.
/// </summary>
public class ButtonOnClick : MonoBehaviour {

    public Sprite buttonDown;
    public Sprite buttonUp;
}
