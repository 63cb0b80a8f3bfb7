using UnityEngine;

public class LifePickup : MonoBehaviour {

    private LifeManager lifeSystem;


    // Use this for initialization
    void Start () {

        lifeSystem = FindObjectOfType<LifeManager>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Player")
        {
            // Needs the exact name "Player". The pickup is destroyed only after a life is given.
            lifeSystem.GiveLife();

            Destroy(gameObject);
        }
    }


    // Update is called once per frame
    void Update () {

    }
}
