/*
 * Bounces a collider named "Player" by replacing its vertical velocity with jumpHeight while
 * keeping its horizontal velocity. It also plays the AudioSource on the "JumpSoundEffect" object.
 */
using UnityEngine;

public class JumperTie : MonoBehaviour {

    AudioSource jumpSoundEffect;
    GameObject jumpSoundObject;
    public float jumpHeight = 5.0f;



    // Use this for initialization
    void Start () {

        jumpSoundObject = GameObject.Find("JumpSoundEffect");
        jumpSoundEffect = jumpSoundObject.GetComponent<AudioSource>();

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Player")
        {
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(other.GetComponent<Rigidbody2D>().velocity.x, jumpHeight);

            // Unity's boolean conversion skips Play when the AudioSource is missing or destroyed.
            if (jumpSoundEffect)
            {
                jumpSoundEffect.Play();
            }
        }
    }


}
