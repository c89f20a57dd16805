/*
 * Runs the same hide-wait-reappear cycle as the pickups, with a longer delay. A random 10 to 19
 * second wait follows each touch and the scene start. Particles play only on respawns after the
 * first, and only when the stored setting is 1.
 */
using UnityEngine;
using System.Collections;

public class SpawnPowerups : MonoBehaviour 
{
	public ParticleSystem particles;
	public GameObject particlesGO;
	private int randomInt;
	private bool firstLoad;

	void Start()
	{
		firstLoad = true;
		// A missing key reads as 0, so the particle object starts inactive unless the setting was
		// saved as 1.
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
		// With the collider off, no trigger can restart the coroutine until the wait ends.
		gameObject.GetComponent<Collider2D> ().enabled = false;
		randomInt = Random.Range (10, 20);
		yield return new WaitForSeconds (randomInt);
		// Set after the first wait, so only touches trigger particles.
		if (firstLoad == true)
			firstLoad = false;
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.GetComponent<Collider2D> ().enabled = true;
	}
}
