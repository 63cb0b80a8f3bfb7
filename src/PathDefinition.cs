/*
 * Holds the Points of a path and yields them endlessly in ping-pong order. It also draws lines
 * between consecutive points in the Scene view.
 */
using UnityEngine;
using System.Collections;

public class PathDefinition : MonoBehaviour
{
	public Transform[] Points;

    public System.Collections.Generic.IEnumerator<Transform> GetPathEnumerator()
    {
        // With no points the enumerator ends at once, so Current stays null and FollowPath does
        // not move.
        if (Points == null || Points.Length < 1)
            yield break;

        var direction = 1;
        var index = 0;

        while (true)
        {
            yield return Points[index];

            // A single point is yielded again on every MoveNext.
            if (Points.Length == 1)
                continue;

            // Direction flips at either end: with 3 points the indices run 0, 1, 2, 1, 0, 1 and so
            // on.
            if (index <= 0)
                direction = 1;
            else if (index >= Points.Length - 1)
                direction = -1;

            index = index + direction;
        }
    }

    public void OnDrawGizmos()
    {
        if (Points == null || Points.Length < 2)
            return;
            
        for (var i = 1; i < Points.Length; i++)
        {
            Gizmos.DrawLine(Points[i - 1].position, Points[i].position);
        }
    }
}
