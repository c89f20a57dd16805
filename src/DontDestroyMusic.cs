/*
 * Keeps the menu music object across scene loads. Its AudioSource is the one ChangeMusic plays;
 * it is heard while the music preference is 1 and muted otherwise.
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
		audioSource.mute = PlayerPrefs.GetInt("music") != 1;
	}
}
