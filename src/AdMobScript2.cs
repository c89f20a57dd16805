/*
 * Shows a Unity ad every few scene loads while removeads is 0. Across loads the static counter
 * climbs 1, 2, 3, and the next Awake shows the ad and restarts the count at 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdMobScript2 : MonoBehaviour {

	public static bool showAd = false;
	public static int showAdInt;

	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetInt ("removeads") == 0 && showAdInt == 3) {
			Advertisement.Show ();
			showAdInt = 0;
			Debug.Log ("show ad");
		}
		if (PlayerPrefs.GetInt ("removeads") == 0) {
			showAdInt++;
		}

		Debug.Log (showAdInt);
	}
}
