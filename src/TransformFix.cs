/*
 * Pins this object to the rotation it had at Start. LateUpdate runs after all Update calls, so any
 * rotation applied earlier in the frame is undone before rendering.
 */
using UnityEngine;

public class TransformFix : MonoBehaviour 
{
	Quaternion rot2;
	Vector3 OGPosition;

	void Start()
	{
		rot2 = transform.rotation;
	}

	/// <summary>
	/// Applies the same reset immediately when called, outside the frame loop.
	/// </summary>
	public void FixTransformFunc()
	{
		Debug.Log ("working");
		transform.rotation = rot2;
	}

	void LateUpdate() 
	{
		transform.rotation = rot2;
	}
}
