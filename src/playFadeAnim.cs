/*
 * Plays the Animation component's default clip once, when the object starts.
 */
using UnityEngine;

public class playFadeAnim : MonoBehaviour 
{
	public Animation leaderboardFadeAnim;

	void Start () {
		leaderboardFadeAnim.Play();
	}
	
	void Update () {
	
	}
}
