/*
 * Hides a pickup, waits a random time and then shows it again. Start and every player touch both
 * run this cycle, so each pickup first appears only after a delay. Particles play on respawns
 * after the first one, and only while the stored setting is 1.
 */
using UnityEngine;
using System.Collections;

public class SpawnObjects : MonoBehaviour 
{
	public ParticleSystem particles;
	public GameObject particlesGO;
	private int randomInt;
	private bool firstLoad;

	void Start()
	{
		firstLoad = true;
		// GetInt returns 0 for a missing key, so particles stay off until the setting is stored as
		// 1.
		if(PlayerPrefs.GetInt("particles") == 0)
		{
			particlesGO.SetActive(false);
		}
		StartCoroutine (Spawn ());
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.tag == "PlayerControl")
			StartCoroutine (Spawn ());
	}

	IEnumerator Spawn()
	{
		if(PlayerPrefs.GetInt("particles") == 1 && !firstLoad)
		{
			particles.Play();
		}
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		// Disabling the collider stops further triggers, so a second timer can't start while the
		// pickup is hidden.
		gameObject.GetComponent<Collider2D> ().enabled = false;
		// With int arguments, Random.Range excludes the maximum, so the wait is 5 to 19 whole
		// seconds.
		randomInt = Random.Range (5, 20);
		yield return new WaitForSeconds (randomInt);
		// Cleared only after the first wait, so the call from Start never plays particles but
		// every later touch does.
		if (firstLoad == true)
			firstLoad = false;
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.GetComponent<Collider2D> ().enabled = true;
	}
}
