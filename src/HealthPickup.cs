/*
 * Heals the player by passing a negated healthToGive to HealthManager.HurtPlayer, then destroys
 * the pickup; colliders without a PlayerController are ignored.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour {

	public int healthToGive;

	void OnTriggerEnter2D (Collider2D other) {
        if(other.GetComponent<PlayerController>() == null)
        {
            return;
        }

        HealthManager.HurtPlayer(-healthToGive);
        Destroy(gameObject);
	}
}
