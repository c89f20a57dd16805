/*
 * Plays one of two menu songs chosen by the changemusic preference and shows its title. Both
 * buttons switch to the other song through the static songInt.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeMusic : MonoBehaviour {

	public static int songInt = 0;

	public Text txt;

	public AudioSource audioSource;
	public AudioClip song01;
	public AudioClip song02;

	// Use this for initialization
	void Start () {
		// A missing changemusic key reads as 0, so the first song plays by default. Any other
		// value keeps the clip already on the AudioSource and leaves songInt unchanged.
		if (PlayerPrefs.GetInt ("changemusic") == 0) {
			audioSource.clip = song01;
			songInt = 0;
			txt.text = "Nameless Warning - Palette Swap";
		}
		else if (PlayerPrefs.GetInt ("changemusic") == 1) {
			audioSource.clip = song02;
			songInt = 1;
			txt.text = "TheFatRat - Unity";
		}

		audioSource.Play ();
		Debug.Log (songInt);
	}
	
	public void LeftButton () {
		audioSource.Stop ();
		if (songInt == 0) {
			audioSource.clip = song02;
			songInt = 1;
			txt.text = "TheFatRat - Unity";
		}
		else if (songInt == 1) {
			audioSource.clip = song01;
			songInt = 0;
			txt.text = "Nameless Warning - Palette Swap";
		}
		audioSource.Play ();
	}

	public void RightButton () {
		audioSource.Stop ();
		if (songInt == 0) {
			audioSource.clip = song02;
			songInt = 1;
			txt.text = "TheFatRat - Unity";
		}
		else if (songInt == 1) {
			audioSource.clip = song01;
			songInt = 0;
			txt.text = "Nameless Warning - Palette Swap";
		}
		audioSource.Play ();
	}
}
