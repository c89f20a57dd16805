/*
 * Keeps this object alive across scene loads once Start runs.
 */
using UnityEngine;

public class DontDestroyCamera : MonoBehaviour {

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

}
