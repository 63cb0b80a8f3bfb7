using UnityEngine;

/// <summary>
/// The player's state flags that the other scripts read and set.
/// </summary>
public class PlayerController : MonoBehaviour {

    public bool grounded;
    public bool levelfinish;
    public bool IsControlled = true;
    public bool canfire = true;
}
