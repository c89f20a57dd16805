/*
 * Keeps win and loss counts in PlayerPrefs. The static setOnce flag lets only the first addWin or
 * addLoss call count until setOnce is false again.
 */
using UnityEngine;

public class PlayerWinLossRatio : MonoBehaviour {

	public static bool setOnce = false;

	public static void addLoss () {
		if (!setOnce) {
			setOnce = true;
			PlayerPrefs.SetInt ("losses", PlayerPrefs.GetInt ("losses") + 1);
		}
	}

	public static void addWin () {
		if (!setOnce) {
			setOnce = true;
			PlayerPrefs.SetInt ("wins", PlayerPrefs.GetInt ("wins") + 1);
		}
	}

	public void displayWinLoss () {
		Debug.Log ("Wins: " + PlayerPrefs.GetInt ("wins") + "Losses: " + PlayerPrefs.GetInt ("losses"));
	}
}
