using UnityEngine;

public class MoveClouds : MonoBehaviour {



    public float moveSpeed;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Horizontal velocity is overwritten every frame; vertical velocity is left to physics.
        GetComponent<Rigidbody2D>().velocity = new Vector2(moveSpeed, GetComponent<Rigidbody2D>().velocity.y); 

	}

}
