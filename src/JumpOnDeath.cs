/*
 * Makes this object face the same way as the player by copying the sign of the player's x scale.
 * After one second it launches the object upward at jumpHeight by giving its Rigidbody2D a
 * vertical velocity and making it non-kinematic.
 */
using UnityEngine;
using System.Collections;

public class JumpOnDeath : MonoBehaviour
{
    PlayerController player;
    float scal;
    public int jumpHeight = 3;

    // Use this for initialization
    void Start()
    {
        player = FindObjectOfType<PlayerController>();
        var temp = gameObject.transform.localScale;

        if (player.transform.localScale.x < 0)
        {
            // Only the sign is copied: the x scale becomes exactly -1 or 1, whatever its previous
            // magnitude.
            temp.x = -1;
        }
        else
        {
            temp.x = 1;
        }

        gameObject.transform.localScale = temp;

     StartCoroutine(Wait(1));
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Wait(float seconds)
    {
        yield return new WaitForSeconds(seconds);

        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, jumpHeight);
        // Once isKinematic is cleared, the body is driven by the physics simulation from the
        // velocity just set.
        gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    void Awake()
    {
    }
}
