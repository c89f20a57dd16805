/*
 * Whenever enabled with a stored high score under 5, shows the swipe hint and plays its animation
 * for one second.
 */
using UnityEngine;
using System.Collections;

public class DisappearAfter3Seconds : MonoBehaviour {

	public GameObject swipe;
	public GameObject left;
	public GameObject right;

	public Animation swipeAnim;
	public Animation leftAnim;
	public Animation rightAnim;


void OnEnable(){

	// An unsaved key reads as 0.
	if (PlayerPrefs.GetInt("HighScore") < 5) {
		StartCoroutine("After3Enum");
		}
	}
	
	IEnumerator After3Enum(){
		swipe.SetActive(true);
		swipeAnim.Play();
		yield return new WaitForSeconds(1f);
		swipe.SetActive(false);
	}
}
