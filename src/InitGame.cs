/*
 * Runs when the startup scene wakes. It sets PlayerPrefs defaults, each guarded by a one-time flag
 * key, fixes the frame rate and landscape orientation, and plays the intro animation. It then
 * starts a coroutine that loads the next scene after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;

public class InitGame : MonoBehaviour
{
	string leaderboardID = "racecarioleaderboards";
	/// <summary>
	/// Being static, it survives scene reloads, so authentication and the FirstLoad/SecondLoad
	/// defaults run once while it stays true.
	/// </summary>
	public static bool isSet = false;
	public Animation BelroVoAnim;
	public GameObject LorvoRixLogo;
	int loadInt;
	// Use this for initialization
	void Awake () {

		// An offline choice saved earlier is switched back to online at every launch.
		if(PlayerPrefs.GetInt("offlinemode")==1)
		{
			PlayerPrefs.SetInt("offlinemode", 0);
			PlayerPrefs.SetInt("onlinemode", 1);
		}

		Application.targetFrameRate = 60;
		// With vSync on, Unity ignores targetFrameRate, so vSync is turned off for the 60 cap to
		// apply.
		QualitySettings.vSyncCount = 0;

		if (PlayerPrefs.GetInt ("NewLoad") == 0) {
			PlayerPrefs.SetInt("particles", 1);
			PlayerPrefs.SetInt("NewLoad", 1);
		}


		// On a fresh install both blocks run in order: particles becomes 1, then 0.
		if (PlayerPrefs.GetInt ("NewLoad2") == 0) {
			PlayerPrefs.SetInt("particles", 0);
			PlayerPrefs.SetInt("NewLoad2", 1);
		}

		if (PlayerPrefs.GetInt ("NewLoad3") == 0) {
			PlayerPrefs.SetInt("onlinemode", 1);
			PlayerPrefs.SetInt("NewLoad3", 1);
		}
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;
        BelroVoAnim.Play();
		LorvoRixLogo.SetActive(false);
		CustomizeCharacter2.playerInt = PlayerPrefs.GetInt ("character");	
		if (!isSet) {
			Social.localUser.Authenticate((bool success) => {
			});
			if (PlayerPrefs.GetInt ("FirstLoad") == 0) {
				PlayerPrefs.SetInt("Swipe", 1);
				PlayerPrefs.SetInt("FirstLoad", 1);
			}
			if (PlayerPrefs.GetInt ("SecondLoad") == 0) {
				PlayerPrefs.SetInt("PCControl01", 1);
				PlayerPrefs.SetInt("music", 1);
				PlayerPrefs.SetInt("sfx", 1);
				PlayerPrefs.SetInt("SecondLoad", 1);
			}
			isSet = true;
		}
		StartCoroutine ("InitEnum");
		if (PlayerPrefs.GetInt ("NewestUpdate01") == 0) {
			PlayerPrefs.SetInt("onlinemode", 1);
			PlayerPrefs.SetInt("NewestUpdate01", 1);
		}
	}

	private void ProcessAuthentication(bool success) {
		if (success) {
			Social.CreateLeaderboard();
			Social.CreateLeaderboard().id = leaderboardID;
		}
	}

	/// <summary>
	/// Waits two seconds of scaled time, then loads build index 1.
	/// </summary>
	IEnumerator InitEnum() {
		yield return new WaitForSeconds (2f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (1);
	}
}
