/*
 * Connects to Photon one second after this component starts, at most once per run. The static
 * isSet flag skips any later connect, and modeInt picks the version string.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PhotonJoin : MonoBehaviour {
	
	public static bool isSet = false;
	
	void Start () {
		StartCoroutine(Wait1Sec());
	}
	
	public static IEnumerator Wait1Sec () {
		yield return new WaitForSeconds (1);
		if (!isSet) {
			if (MainMenuScript.modeInt == 0) {
				PhotonNetwork.ConnectUsingSettings ("v1.96.0 Online");
			}
			if (MainMenuScript.modeInt == 1) {
				PhotonNetwork.ConnectUsingSettings ("v1.96.0 1v1");
			}
			isSet = true;
			Debug.Log ("reset");
		}
	}
}
