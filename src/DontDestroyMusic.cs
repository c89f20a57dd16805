/*
 * Keeps the menu music object across scene loads, and plays its AudioSource while the music
 * preference is 1.
 */
using UnityEngine;

public class DontDestroyMusic : MonoBehaviour {

	public AudioSource audioSource;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		SetMusic();
	}

	public void SetMusic()
	{
		if (PlayerPrefs.GetInt("music") == 1)
		{
			audioSource.Play();
		}
		else
		{
			audioSource.Stop();
		}
	}
}
