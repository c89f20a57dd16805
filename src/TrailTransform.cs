/*
 * Moves this object every frame to a Rigidbody2D's position, so the trail follows it. The Vector2
 * becomes a Vector3 with z set to 0.
 */
using UnityEngine;

public class TrailTransform : MonoBehaviour 
{
	public Rigidbody2D followThis;

	void Update () 
	{
		transform.position = followThis.position;
	}
}
