/*
 * A component whose Start is empty, so adding it changes nothing.
 */
using UnityEngine;

public class LeaderboardScores : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
}
