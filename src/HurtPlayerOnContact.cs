/*
 * Deals damageToGive through HealthManager.HurtPlayer when a collider named "Player" enters this
 * trigger.
 */
using UnityEngine;
public class HurtPlayerOnContact : MonoBehaviour {

    public int damageToGive;

    public PlayerController player;


    // Use this for initialization
    void Start () {

        player = FindObjectOfType<PlayerController>();

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "Player")
        {
            // The object named "snail 3 2" hurts only while the player's grounded flag is set;
            // player is the scene's PlayerController found in Start.
            if(gameObject.name == "snail 3 2")
            {
                if (player.grounded) {
                    HealthManager.HurtPlayer(damageToGive);
                }
            }
            else {
                HealthManager.HurtPlayer(damageToGive);
            }
        }
    }
}
