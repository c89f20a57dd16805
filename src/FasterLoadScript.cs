/*
 * Waits two seconds after Start, then activates the assigned spawner and grid objects together.
 */
using UnityEngine;
using System.Collections;

public class FasterLoadScript : MonoBehaviour {

	public GameObject Spawners;
	public GameObject Grid01;
	
		// Use this for initialization
	void Start () {
		StartCoroutine("StartEnum");
	}
	IEnumerator StartEnum()
	{
		yield return new WaitForSeconds (2f);
		Spawners.SetActive (true);
		Grid01.SetActive (true);
	}
}
