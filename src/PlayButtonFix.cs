/*
 * Two seconds after Start, enables the minimap camera and plays the leaderboard fade animation.
 */
using UnityEngine;
using System.Collections;

public class PlayButtonFix : MonoBehaviour {

	public GameObject minimapCam;
	public Animation leaderboardFadeAnim;

	// Use this for initialization
	void Start () {
		StartCoroutine ("startDelay");
	}
	IEnumerator startDelay (){
		yield return new WaitForSeconds (2f);
		minimapCam.SetActive (true);
		leaderboardFadeAnim.Play();
	}
}
