/*
 * Moves platform toward points[pointSelection] at moveSpeed units per second. On arrival it
 * advances pointSelection, wrapping to 0 after the last point, so the platform loops through
 * points in order.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

    public GameObject platform;
    public float moveSpeed;
    public Transform currentPoint;
    public Transform[] points;
    public int pointSelection;



	// Use this for initialization
	void Start () {

        currentPoint = points[pointSelection];
	}
	
	// Update is called once per frame
	void Update () {

        platform.transform.position = Vector3.MoveTowards(platform.transform.position, currentPoint.position, Time.deltaTime * moveSpeed);

        // MoveTowards lands exactly on the target once it is within one step, so this equality is
        // reached; Unity's Vector3 == also allows a tiny tolerance.
        if(platform.transform.position == currentPoint.position)
        {
            pointSelection++;
            if(pointSelection == points.Length)
            {
                pointSelection = 0;
            }

            currentPoint = points[pointSelection];
        }
	
	}
}
