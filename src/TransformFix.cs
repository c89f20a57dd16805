/*
 * Pins this object to the rotation it had at Start. LateUpdate runs after all Update calls, so any
 * rotation applied earlier in the frame is undone before rendering.
 */
using UnityEngine;

public class TransformFix : MonoBehaviour 
{
	Quaternion startRotation;
	Vector3 OGPosition;

	void Start()
	{
		startRotation = transform.rotation;
	}

	/// <summary>
	/// Applies the same reset immediately when called, outside the frame loop.
	/// </summary>
	public void FixTransformFunc()
	{
		Debug.Log ("working");
		transform.rotation = startRotation;
	}

	void LateUpdate() 
	{
		transform.rotation = startRotation;
	}
}
