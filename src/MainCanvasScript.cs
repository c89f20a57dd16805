/*
 * On Start, caches the clone object found by name, or null.
 */
using UnityEngine;

public class MainCanvasScript : MonoBehaviour {

	public GameObject thisGameObject;
	void Start () {
		thisGameObject = GameObject.Find ("playerCar 1(Clone)");

	}

}
