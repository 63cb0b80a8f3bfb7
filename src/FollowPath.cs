/*
 * Moves this object along the points yielded by a PathDefinition enumerator, one target at a time.
 * Start fetches the enumerator and advances it to the first point. Each Update then steps toward
 * Current with either MoveTowards or Lerp. Once the object is within MaxDistanceToGoal, the
 * enumerator is advanced to the next point.
 */
using UnityEngine;

public class FollowPath : MonoBehaviour
{
    public enum FollowType
    {
        MoveTowards,
        Lerp
    }

    public FollowType Type = FollowType.MoveTowards;
	
    public PathDefinition Path;
    public float Speed = 1;
    public float MaxDistanceToGoal = .1f;
	
    /// <summary>
    /// Null until Start runs with a Path set; Update checks it before moving.
    /// </summary>
    private System.Collections.Generic.IEnumerator<Transform> _currentPoint;
	
    public void Start ()
    {
        if (Path == null)
        {
            Debug.LogError("Path Cannot be null", gameObject);
            return;
		}
		
        _currentPoint = Path.GetPathEnumerator();
        // MoveNext must run once before Current is read; without it Current would not yet hold the
        // first point.
        _currentPoint.MoveNext();
		
        if (_currentPoint.Current == null)
        return;
    }

	public void Update ()
	{
        if (gameObject.name == "snail 3 2") //I don't know why but i have to rotate them manually :(
        {
            // Flips the sprite horizontally (x scale -1) while the current target is the path's
            // second point, and restores +1 otherwise.
            if(Path.Points[1].transform.position == _currentPoint.Current.position)
            {
                transform.localScale = new Vector3(-1, transform.localScale.y, transform.localScale.z);
            }
            else
            {
                transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
            }

        }

        if (_currentPoint == null || _currentPoint.Current == null)
		{
			return;
		}
		
		if (Type == FollowType.MoveTowards)
		{
			transform.position = Vector3.MoveTowards(transform.position, _currentPoint.Current.position, Time.deltaTime * Speed);
		}
		else if (Type == FollowType.Lerp)
		{
			// Lerp with t = deltaTime * Speed covers a fixed fraction of the remaining gap each
			// frame, so the object slows near the target. For example, t 0.1 from 10 units away
			// moves 1 unit.
			transform.position = Vector3.Lerp(transform.position, _currentPoint.Current.position, Time.deltaTime * Speed);
		}
		
		// Squared distances avoid a square root; with MaxDistanceToGoal 0.1 the threshold is 0.01.
		var distanceSquared = (transform.position - _currentPoint.Current.position).sqrMagnitude;
		if (distanceSquared < MaxDistanceToGoal * MaxDistanceToGoal)
		{
			_currentPoint.MoveNext();
		}
	}
}
