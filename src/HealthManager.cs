using UnityEngine;

public class HealthManager : MonoBehaviour {

    public static int playerHealth;

    // Use this for initialization
    void Start () {

        playerHealth = PlayerPrefs.GetInt("PlayerCurrentHealth");
    }

    /// <summary>
    /// Lowers and saves the health; negative damage heals. Falling to 0 or below starts the respawn.
    /// </summary>
    public static void HurtPlayer(int damageToGive)
    {
        bool wasAlive = playerHealth > 0;

        playerHealth -= damageToGive;
        PlayerPrefs.SetInt("PlayerCurrentHealth", playerHealth);

        if (wasAlive && playerHealth <= 0)
        {
            FindObjectOfType<LevelManager>().RespawnPlayer();
        }
    }

    public void FullHealth()
    {
        playerHealth = PlayerPrefs.GetInt("PlayerMaxHealth");
        PlayerPrefs.SetInt("PlayerCurrentHealth", playerHealth);
    }
}
