/*
 * Runs the main menu. On enable it restores the settings toggles from PlayerPrefs. It also starts
 * a watchdog that reloads scene 1 whenever Photon stays disconnected. Play buttons start
 * coroutines that play fade animations, hide the canvas after about half a second, and load a game
 * scene chosen by mode keys stored in PlayerPrefs. The credits and character-select panels swap
 * with the main canvas through paired fade-out and fade-in coroutines. Share, rate and leaderboard
 * buttons open external pages and grant a one-time unlock prefab recorded under an "UnlockN" key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections.Generic;

public class MainMenuScript : MonoBehaviour {

	public GameObject StartButton_MM;
	public GameObject StartButton2_MM;
	public GameObject X_MM;
	public GameObject LeftBumper_MM;
	public GameObject B_C;
	public GameObject CharacterSelectGO;
	public GameObject X_CS;
	public GameObject Y_CS;
	public GameObject RightBumper_CS;
	public GameObject LeftBumper_CS;
	public GameObject B_CS;

	public GameObject DownloadAndroidLink;
	public GameObject HowToPlayGO;
	public GameObject publisherGO;
	public Text shareTxt;

	public Animation playButtonAnim;
	public Animation offlinePlayButtonAnim;
	public Animation play1v1ButtonAnim;

	public GameObject MAINCANVASgameObject;
	public Animation mainCanvasAnim;
	public GameObject CREDITSgameObject;
	public Animation creditsAnim;

	public GameObject CHARACTERSELECTgameObject;
	public Animation characterselectAnim;

	public Text txt;
	public Animation textAnim;

	public Animation canvasAnim;
	public Animation UIPlaceholderAnim;

	public GameObject leaderboardsGO;
	public GameObject RemoveAdsGO;
	public GameObject RestoreAdsGO;

	public GameObject playButtonGO;
	public GameObject offlinePlayerButtonGO;
	public GameObject RateGO;

	//globals//
	public Text modeText;
	/// <summary>
	/// Static, so it survives scene reloads within a session. The Display methods set 0 for online,
	/// 1 for 1v1 and 2 for offline, and ShareTextEnum and ChangeModes branch on it.
	/// </summary>
	public static int modeInt = 0;
	/// <summary>
	/// Set only by ChangeModes. While true, the play coroutines rewrite the "onlinemode", "1v1mode"
	/// and "offlinemode" keys to match the button pressed.
	/// </summary>
	bool modeChange = false;
	public Text playerScoreText;

	public GameObject OnlinePlayButtonGO;
	public GameObject OneVsOneModePlayButtonGO;
	public GameObject OfflineModePlayButtonGO;

	public GameObject OnlineModeGO;
	public GameObject OneVSOneModeGO;
	public GameObject OfflineModeGO;

	public Animation androidAnim;

	bool checkConnect = false;
	public GameObject connectText;

	public UnityEngine.UI.Button onlineButton;
	public UnityEngine.UI.Button oneVsOneButton;

	public AudioSource audioSource;

	public GameObject CheckWifi;

	private GameObject MainMenuCam;

	public GameObject CanvasGO;
	public GameObject CarGO;
    public Animation worldCanvasAnim;

	public Animation MainMenuCamAnim;

	public AudioClip playButtonSound;

	/// <summary>
	/// Every 9 seconds it checks PhotonNetwork.connected. When it is down, it destroys the object
	/// tagged MainMenuCamera, clears PhotonJoin.isSet and reloads scene 1. The loop has no exit, so
	/// it ends only when Unity stops this object's coroutines, for instance on that scene load.
	/// </summary>
	IEnumerator CheckConnectionEnum() {
		while(true) {
			yield return new WaitForSeconds(9.0f);
			if (!PhotonNetwork.connected) {
				if(!PhotonNetwork.connected) {
					MainMenuCam = GameObject.FindGameObjectWithTag ("MainMenuCamera");
					Destroy (MainMenuCam);
					PhotonJoin.isSet = false;
					SceneManager.LoadScene (1);
				}
			}
		}
	}

	/// <summary>
	/// Runs on each enable, before Start on the first one. Only a stored value of 1 means on, so a
	/// missing key, which GetInt reads as 0, shows the toggle as off. Each bool is set together
	/// with its sprite so the toggle methods flip from the right state.
	/// </summary>
	void OnEnable() {
		StartCoroutine (CheckConnectionEnum());

		if (OnevsOneWaitingRoom.returnToMainMenuFrom1v1) {
			OnevsOneWaitingRoom.returnToMainMenuFrom1v1 = false;
		}

		if (PlayerPrefs.GetInt ("particles") == 1) {
			highDetailBool = true;
			highDetailImage.sprite = highDetailOn;
		} else {
			highDetailBool = false;
			highDetailImage.sprite = highDetailOff;
		}

		if (PlayerPrefs.GetInt ("sfx") == 1) {
			audioBool = true;
			audioImage.sprite = audioOn;
		} else {
			audioBool = false;
			audioImage.sprite = audioOff;
		}

		if (PlayerPrefs.GetInt ("music") == 1) {
			musicBool = true;
			musicImage.sprite = musicOn;
		} else {
			musicBool = false;
			musicImage.sprite = musicOff;
		}

	}

	void Start () {

		if (PlayerWinLossRatio.setOnce) {
			PlayerWinLossRatio.setOnce = false;
		}

		inMainMenu = true;

		// The controller hint objects are switched on only when Unity reports at least one
		// joystick name; otherwise they keep their scene-set state.
		if (Input.GetJoystickNames ().Length > 0) {
			StartButton_MM.SetActive (true);
			StartButton2_MM.SetActive (true);
			X_MM.SetActive (true);
			LeftBumper_MM.SetActive (true);
			B_C.SetActive (true);
			X_CS.SetActive (true);
			Y_CS.SetActive (true);
			RightBumper_CS.SetActive (true);
			LeftBumper_CS.SetActive (true);
			B_CS.SetActive (true);
		}

		// MUSICButton depends on AudioGO, which is looked up by the "Music" tag once per instance
		// here, replacing any Inspector value.
		if (!getOnce) {
			AudioGO = GameObject.FindGameObjectWithTag ("Music");
			getOnce = true;
		}

		// These are started by name string, which is the form StopCoroutine by name can stop.
		StartCoroutine ("AchievementCheckEnum");
		StartCoroutine ("DisplayPlayButton");
		StartCoroutine ("ShareTextEnum");

		if (PlayerPrefs.GetInt ("removeads") == 1) {
			UIPlaceholderAnim.Play ();
		}

		RestoreAdsGO.SetActive (false);

	}

	bool isChanged = true;

	IEnumerator IsChanged() {
		isChanged = false;
		yield return new WaitForSeconds (2.0f);
		isChanged = true;
	}

	/// <summary>
	/// Swaps between online and 1v1: modeInt 0 switches to 1v1, 1 switches to online, and with 2
	/// (offline) neither branch runs, so only the disconnect happens. Setting modeChange makes the
	/// next play coroutine rewrite the saved mode keys.
	/// </summary>
	public void ChangeModes() {
		modeChange = true;
		PhotonJoin.isSet = false;
		PhotonNetwork.Disconnect ();
        PhotonNetwork.LeaveRoom();
        StartCoroutine(PhotonJoin.Wait1Sec());
		if (modeInt == 0) {
			Display1V1Mode ();
		} else if (modeInt == 1) {
			DisplayOnlineMode ();
		}
	}

	public void DisplayOnlineMode() {
		modeInt = 0;
		modeText.text = "ONLINE\nMode";
		OnlineModeGO.SetActive (true);
		OneVSOneModeGO.SetActive (false);
		OnlinePlayButtonGO.SetActive (true);
		OneVsOneModePlayButtonGO.SetActive (false);
		shareTxt.fontSize = 25;
		shareTxt.text = "Highscore: " + PlayerPrefs.GetInt ("HighScore");
	}

	public void Display1V1Mode() {
		modeInt = 1;
		modeText.text = "1V1\nMode";
		OnlineModeGO.SetActive (false);
		OneVSOneModeGO.SetActive (true);
		OnlinePlayButtonGO.SetActive (false);
		OneVsOneModePlayButtonGO.SetActive (true);
		shareTxt.fontSize = 23;
		shareTxt.text = "Win: " + PlayerPrefs.GetInt ("wins") + "    Loss: " + PlayerPrefs.GetInt ("losses");
	}

	/// <summary>
	/// This method alone turns on OfflineModeGO and its play button and clears the share text.
	/// </summary>
	public void DisplayOfflineMode() {
		modeInt = 2;
		modeText.text = "OFFLINE\nMode";
		OnlineModeGO.SetActive (false);
		OfflineModeGO.SetActive (true);
		OneVSOneModeGO.SetActive (false);
		OnlinePlayButtonGO.SetActive (false);
		OfflineModePlayButtonGO.SetActive (true);
		OneVsOneModePlayButtonGO.SetActive (false);
		shareTxt.text = "";
	}

	IEnumerator AchievementCheckEnum() {

		yield return new WaitForSeconds (0.5f);

		Debug.Log ("working");

	}

	public void DownloadLinkAndroid() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.belrovo.racecario");
	}

	public void DownloadLinkiOS() {
		Application.OpenURL ("https://itunes.apple.com/us/app/racecar.io/id1106688545?ls=1&mt=8");
	}

	/// <summary>
	/// Polls every 1.5 s. The first time Photon reports connected, it makes the online button
	/// interactable and ends. If a connection never comes, it keeps polling.
	/// </summary>
	IEnumerator DisplayPlayButton() {
		while (!checkConnect) {
			yield return new WaitForSeconds (1.5f);
			if (PhotonNetwork.connected) {
				onlineButton.interactable = true;
				checkConnect = true;
			}
		}
	}

	/// <summary>
	/// After 2 s it rebuilds the share text for the current modeInt, matching the Display methods.
	/// For example, modeInt 1 with wins 3 and losses 2 gives "Win: 3    Loss: 2".
	/// </summary>
	IEnumerator ShareTextEnum() {
		yield return new WaitForSeconds (2f);
		if (modeInt == 0) {
			shareTxt.fontSize = 25;
			shareTxt.text = "Highscore: " + PlayerPrefs.GetInt ("HighScore");
		} 
		if (modeInt == 1) {
			shareTxt.fontSize = 23;
			shareTxt.text = "Win: " + PlayerPrefs.GetInt ("wins") + "    Loss: " + PlayerPrefs.GetInt ("losses");
		} 
		if (modeInt == 2) {
			shareTxt.text = "";
		}
	}

	/// <summary>
	/// Ignored while UIController.canUseName is true. The press animation plays even when offline,
	/// but the coroutine starts only when Photon is connected and no transition holds oneRoomBool.
	/// </summary>
	public void Play1V1ButtonDown() {
		if (!UIController.canUseName) {
			play1v1ButtonAnim.Play ("button01");
			if (PhotonNetwork.connected) {
				if (!oneRoomBool) {
					StartCoroutine (Play1v1ButtonEnum ());
				}
				if (!RandomizeHelpText.firstLoadBool) {
					RandomizeHelpText.firstLoadBool = true;
				}
			}
		}
	}

	/// <summary>
	/// Same gating as Play1V1ButtonDown, but it starts PlayButtonEnum instead.
	/// </summary>
	public void PlayButtonDown() {
		if (!UIController.canUseName) {
			playButtonAnim.Play ("button01");
			if (PhotonNetwork.connected) {
				if (!oneRoomBool) {
					StartCoroutine (PlayButtonEnum ());
				}
				if (!RandomizeHelpText.firstLoadBool) {
					RandomizeHelpText.firstLoadBool = true;
				}
			}
		}
	}

	/// <summary>
	/// Does the watchdog's reset after a single 3 s delay, with an explicit Photon disconnect
	/// first.
	/// </summary>
	IEnumerator RestartEnum() {
		yield return new WaitForSeconds (3.0f);
		MainMenuCam = GameObject.FindGameObjectWithTag ("MainMenuCamera");
		Destroy (MainMenuCam);
		PhotonNetwork.Disconnect ();
		PhotonJoin.isSet = false;
		SceneManager.LoadScene (1);
	}

	/// <summary>
	/// The release handlers play "button02" to undo the "button01" press animations.
	/// </summary>
	public void PlayButtonUp() {
		playButtonAnim.Play ("button02");
	}

	public void OfflinePlayButtonUp() {
		offlinePlayButtonAnim.Play ("button02");
	}

	public void Play1v1ButtonUp() {
		play1v1ButtonAnim.Play ("button02");
	}

	public static bool onceForever = false;
	/// <summary>
	/// Used by PostHighscore as the leaderboard target for Social.ReportScore.
	/// </summary>
	private string leaderboardID = GPGSIds.leaderboard_leaderboards;

	public Image highDetailImage;
	bool highDetailBool = false;
	public Sprite highDetailOn;
	public Sprite highDetailOff;

	public Image audioImage;
	bool audioBool = false;
	public Sprite audioOn;
	public Sprite audioOff;

	public Image musicImage;
	bool musicBool = false;
	public Sprite musicOn;
	public Sprite musicOff;

	public GameObject AudioGO;

	bool getOnce = false;

	/// <summary>
	/// Flips the bool, the sprite and the "particles" key together. OnEnable reads the key back the
	/// next time the menu is enabled.
	/// </summary>
	public void HighDetailButton() {
		if (highDetailBool == true) {
			highDetailBool = false;
			highDetailImage.sprite = highDetailOff;
			PlayerPrefs.SetInt ("particles", 0);
			Debug.Log ("OFF");
		} else {
			highDetailBool = true;

			highDetailImage.sprite = highDetailOn;
			PlayerPrefs.SetInt ("particles", 1);
			Debug.Log ("ON");
		}
	}

	/// <summary>
	/// Same toggle pattern for the "sfx" key, which the play coroutines check before playing the
	/// button sound.
	/// </summary>
	public void SFXButton() {
		if (audioBool == true) {
			audioBool = false;
			audioImage.sprite = audioOff;
			PlayerPrefs.SetInt ("sfx", 0);
		} else {
			audioBool = true;
			audioImage.sprite = audioOn;
			PlayerPrefs.SetInt ("sfx", 1);
		}
	}

	/// <summary>
	/// Both branches save the "music" key and then call SetMusic on the DontDestroyMusic component
	/// of AudioGO, so AudioGO must already have been found by Start.
	/// </summary>
	public void MUSICButton() {
		if (musicBool == true) {
			musicBool = false;
			musicImage.sprite = musicOff;
			PlayerPrefs.SetInt ("music", 0);
			AudioGO.GetComponent<DontDestroyMusic> ().SetMusic ();
		} else {
			musicBool = true;

			musicImage.sprite = musicOn;
			PlayerPrefs.SetInt ("music", 1);
			AudioGO.GetComponent<DontDestroyMusic> ().SetMusic ();
		}
	}

	/// <summary>
	/// Guards transitions. It is set when a play or panel transition starts. The panel coroutines
	/// clear it after their fade; the play coroutines leave it set because they leave the scene.
	/// </summary>
	bool oneRoomBool = false;

	/// <summary>
	/// After a mode change it saves 1v1mode=1 and onlinemode=0. Sound, animations and hiding the
	/// car run once, guarded by oneRoomBool. After 0.5 s it hides the canvas, turns Photon offline
	/// mode off and loads scene 4.
	/// </summary>
	IEnumerator Play1v1ButtonEnum() {
		if (modeChange) {
			if (PlayerPrefs.GetInt ("1v1mode") == 0) {
				PlayerPrefs.SetInt ("1v1mode", 1);
			}
			if (PlayerPrefs.GetInt ("onlinemode") == 1) {
				PlayerPrefs.SetInt ("onlinemode", 0);
			}
		}

		if (!oneRoomBool) {
			if (PlayerPrefs.GetInt ("sfx") == 1) {
				audioSource.PlayOneShot(playButtonSound);
			}

			oneRoomBool = true;
			canvasAnim.Play ();
            worldCanvasAnim.Play();
            CarGO.SetActive(false);
		}
		yield return new WaitForSeconds (0.5f);
		CanvasGO.SetActive (false);

		PhotonNetwork.offlineMode = false;
		SceneManager.LoadScene (4);
	}

    /// <summary>
    /// After 0.5 s it loads scene 2 if "onlinemode" is 1 and scene 5 if "1v1mode" is 1; with
    /// neither set, nothing loads. Because it reads the keys only after the wait, the key writes
    /// PlayButtonEnum makes in the same frame are already in place.
    /// </summary>
    IEnumerator StartGame() {
        yield return new WaitForSeconds(0.5f);
        if (PlayerPrefs.GetInt("onlinemode") == 1) {
            SceneManager.LoadScene(2);
        }
        
        if(PlayerPrefs.GetInt("1v1mode") == 1) {
            SceneManager.LoadScene(5);
        }
    }

	/// <summary>
	/// Starts StartGame first, which does the scene load. This coroutine then rewrites the mode
	/// keys after a mode change, plays the transition once, and clears the 1v1 return flag.
	/// </summary>
	IEnumerator PlayButtonEnum() {

        StartCoroutine(StartGame());

		if (modeChange) {
			if (PlayerPrefs.GetInt ("onlinemode") == 0) {
				PlayerPrefs.SetInt ("onlinemode", 1);
			}
			if (PlayerPrefs.GetInt ("1v1mode") == 1) {
				PlayerPrefs.SetInt ("1v1mode", 0);
			}
		}

		if (!oneRoomBool) {
			if (PlayerPrefs.GetInt ("sfx") == 1) {
                audioSource.PlayOneShot(playButtonSound);
            }

			MainMenuCamAnim.Play ();
			oneRoomBool = true;
			canvasAnim.Play ();
            worldCanvasAnim.Play();
            CarGO.SetActive(false);
        }
		// At 0.49 s the canvas hide is scheduled ahead of StartGame's 0.5 s scene load.
		yield return new WaitForSeconds (0.49f);
		CanvasGO.SetActive (false);

		PhotonNetwork.offlineMode = false;

		if (OnevsOneWaitingRoom.returnToMainMenuFrom1v1) {
			OnevsOneWaitingRoom.returnToMainMenuFrom1v1 = false;
		}
	}

	/// <summary>
	/// Switches Photon to offline mode and then disconnects.
	/// </summary>
	public void disconnectMe() {
		PhotonNetwork.offlineMode = true;
		PhotonNetwork.Disconnect ();
	}

	public void PlayOfflineButtonDown() {
		if (!UIController.canUseName) {
			offlinePlayButtonAnim.Play ("button01");
			if (!oneRoomBool) {
				StartCoroutine (PlayOfflineButtonEnum ());
			}
		}
	}

	/// <summary>
	/// Unlike the online paths, it needs no Photon connection. After a mode change it saves
	/// offlinemode=1 and clears the other two mode keys. It plays the AudioSource's own clip rather
	/// than the one-shot, sets NetworkManager.offlineMode at once, and after 0.5 s disconnects
	/// Photon, enables Photon offline mode, clears PhotonJoin.isSet and loads scene 3.
	/// </summary>
	IEnumerator PlayOfflineButtonEnum () {
		if (modeChange) {
			if (PlayerPrefs.GetInt ("offlinemode") == 0) {
				PlayerPrefs.SetInt ("offlinemode", 1);
			}

			if (PlayerPrefs.GetInt ("1v1mode") == 1) {
				PlayerPrefs.SetInt ("1v1mode", 0);
			}

			if (PlayerPrefs.GetInt ("onlinemode") == 1) {
				PlayerPrefs.SetInt ("onlinemode", 0);
			}

		}
		if (PlayerPrefs.GetInt ("sfx") == 1) {
			audioSource.Play ();
		}

		MainMenuCamAnim.Play ();
		oneRoomBool = true;
		canvasAnim.Play ();
        worldCanvasAnim.Play();
        CarGO.SetActive(false);

        NetworkManager.offlineMode = true;

		yield return new WaitForSeconds (0.5f);
		CanvasGO.SetActive (false);
        PhotonNetwork.Disconnect ();
        PhotonNetwork.offlineMode = true;
        PhotonJoin.isSet = false;
		SceneManager.LoadScene (3);
	}

	/// <summary>
	/// Blocked while oneRoomBool is set, so a play or panel transition already running is not
	/// interrupted.
	/// </summary>
	public void CreditsButton() {
		if (!oneRoomBool) {
			StartCoroutine (CreditsEnum());
		}
	}

	bool inCharacterSelect = false;
	bool inMainMenu = false;
	bool inCredits = false;

	/// <summary>
	/// Fades the main canvas out, waits 0.5 s for the fade, swaps which canvas is active and fades
	/// the credits in. oneRoomBool is held for that half second so other buttons are ignored.
	/// </summary>
	IEnumerator CreditsEnum() {

		if (RandomizeHelpText.firstLoadBool) {
			RandomizeHelpText.firstLoadBool = false;
		}

		oneRoomBool = true;
		mainCanvasAnim.Play ("fadeOutCanvasGroup");
		inMainMenu = false;

		yield return new WaitForSeconds (0.5f);

		inCredits = true;
		CREDITSgameObject.SetActive (true);
		MAINCANVASgameObject.SetActive (false);
		creditsAnim.Play ("fadeInCanvasGroup");
		oneRoomBool = false;
		
	}

	public void CreditsBackButton() {
		StartCoroutine (CreditsBackEnum());
	}

	/// <summary>
	/// Reverses CreditsEnum with the same 0.5 s wait. It takes no oneRoomBool guard, so it is not
	/// blocked by a running transition.
	/// </summary>
	IEnumerator CreditsBackEnum() {
		creditsAnim.Play ("fadeOutCanvasGroup");
		inCredits = false;

		yield return new WaitForSeconds (0.5f);

		inMainMenu = true;
		CREDITSgameObject.SetActive (false);
		MAINCANVASgameObject.SetActive (true);
		mainCanvasAnim.Play ("fadeInCanvasGroup");
		
	}

	/// <summary>
	/// Also blocked while DestroyNewUnlocks.clicked is true.
	/// </summary>
	public void CharacterSelectButton() {
		if (!DestroyNewUnlocks.clicked) {
			if (!oneRoomBool) {
				StartCoroutine (CharacterSelectEnum ());
			}
		}
	}

	IEnumerator CharacterSelectEnum() {

		if (RandomizeHelpText.firstLoadBool) {
			RandomizeHelpText.firstLoadBool = false;
		}

		oneRoomBool = true;
		mainCanvasAnim.Play ("fadeOutCanvasGroup");
		inMainMenu = false;

		yield return new WaitForSeconds (0.5f);

		inCharacterSelect = true;
		CHARACTERSELECTgameObject.SetActive (true);
		MAINCANVASgameObject.SetActive (false);
		characterselectAnim.Play ("fadeInCanvasGroup");
		oneRoomBool = false;

	}

	/// <summary>
	/// Leaving is allowed only when CharacterSelectScript.canPlay is true; otherwise it shows "NOT
	/// UNLOCKED!" and stays on the panel.
	/// </summary>
	public void CharacterSelectBackButton() {
		if (CharacterSelectScript.canPlay == true) {
			StartCoroutine (CharacterSelectBackEnum());
		} else {
			txt.text = "NOT UNLOCKED!";
			textAnim.Play ();
		}
	}

	public GameObject PlayerCarGO;

	/// <summary>
	/// After any Set call exactly one of these is true. Until one is called all are false, and
	/// CharacterSelectBackEnum then writes no control keys.
	/// </summary>
	bool leftRightBool = false;
	bool SwipeBool = false;
	bool controllerBool = false;

	public GameObject highlightControlsGO;

	/// <summary>
	/// Notifies HighlightControls before changing the flags. The choice stays in memory until
	/// CharacterSelectBackEnum saves it.
	/// </summary>
	public void SetLeftRight() {
		highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
		 leftRightBool = true;
		SwipeBool = false;
		controllerBool = false;
	}

	public void SetSwipe() {
		highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
		 leftRightBool = false;
		SwipeBool = true;
		controllerBool = false;
	}

	public void SetController() {
		highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
		 leftRightBool = false;
		SwipeBool = false;
		controllerBool = true;
	}

	/// <summary>
	/// The two PC control flags follow the same one-of-two rule and are saved the same way.
	/// </summary>
	bool pcControl01Bool = false;
	bool pcControl02Bool = false;

	public void SetPCControls01() {
		highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
		pcControl01Bool = true;
		pcControl02Bool = false;
	}

	public void SetPCControls02() {
		highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
		pcControl01Bool = false;
		pcControl02Bool = true;
	}

	public GameObject characterSelectGear;


	/// <summary>
	/// Saves the skin under "character", reads it back into CustomizeCharacter2.playerInt and
	/// refreshes the gear model. It then writes the control keys one-hot; after SetSwipe, for
	/// example, LeftRight=0, Swipe=1 and Controller=0. All saves happen before the 0.5 s fade, and
	/// the panels swap after it.
	/// </summary>
	IEnumerator CharacterSelectBackEnum() {

		inCharacterSelect = false;

		PlayerPrefs.SetInt ("character", CharacterSelectScript.skinNumber);
		CustomizeCharacter2.playerInt = PlayerPrefs.GetInt ("character");

		characterselectAnim.Play("fadeOutCanvasGroup");

		characterSelectGear.GetComponent<CustomizeCharacter3> ().ChangeCharacter ();

		if (leftRightBool) {
			PlayerPrefs.SetInt ("LeftRight", 1);
			PlayerPrefs.SetInt ("Swipe", 0);
			PlayerPrefs.SetInt ("Controller", 0);
		}
		if (SwipeBool) {
			PlayerPrefs.SetInt ("LeftRight", 0);
			PlayerPrefs.SetInt ("Swipe", 1);
			PlayerPrefs.SetInt ("Controller", 0);
		}
		if (controllerBool) {
			PlayerPrefs.SetInt ("LeftRight", 0);
			PlayerPrefs.SetInt ("Swipe", 0);
			PlayerPrefs.SetInt ("Controller", 1);
		}

		if (pcControl01Bool) {
			PlayerPrefs.SetInt ("PCControl01", 1);
			PlayerPrefs.SetInt ("PCControl02", 0);
		}

		if (pcControl02Bool) {
			PlayerPrefs.SetInt ("PCControl01", 0);
			PlayerPrefs.SetInt ("PCControl02", 1);
		}

		yield return new WaitForSeconds (0.5f);

		inMainMenu = true;
		CHARACTERSELECTgameObject.SetActive (false);
		MAINCANVASgameObject.SetActive (true);
		mainCanvasAnim.Play ("fadeInCanvasGroup");
		
	}

	/// <summary>
	/// The score is reported and the leaderboard opened only for a signed-in user, and the report's
	/// result is ignored. The unlock is granted whether or not the user is signed in.
	/// </summary>
	public void PostHighscore() {
		if (Social.localUser.authenticated) {
			Social.ReportScore (PlayerPrefs.GetInt ("HighScore"), leaderboardID, (bool success) => {
			});
			Social.ShowLeaderboardUI ();
		}
		if (PlayerPrefs.GetInt ("Unlock4") == 0) {
			StartCoroutine (PostHighscoreEnum ());
		}
	}

	/// <summary>
	/// Re-checks the key after 0.2 s. A second press in that window starts another coroutine, but
	/// whichever runs later finds the key already at 1 and does nothing. The prefab loads from
	/// Resources and is placed under the main canvas at a fixed local position, since
	/// worldPositionStays is false.
	/// </summary>
	IEnumerator PostHighscoreEnum() {
		yield return new WaitForSeconds (0.2f);
		if (PlayerPrefs.GetInt ("Unlock4") == 0) {
			GameObject unlockPrefab = Resources.Load<GameObject> ("Unlocks/Unlock4");

			GameObject newGO = Instantiate (unlockPrefab, new Vector3 (0.0f, 1.1f, -3.9f), transform.rotation);
			newGO.transform.SetParent (MAINCANVASgameObject.transform, false);
			PlayerPrefs.SetInt ("Unlock4", 1);
		}
	}

	/// <summary>
	/// Opens the tweet intent with escaped text that includes the saved high score, then grants
	/// Unlock3 once.
	/// </summary>
	public void twitterButton() {
		Application.OpenURL (Address + "?text=" + WWW.EscapeURL (	"OMG! New Online Game Racecar.io - My Highscore is " 
			+ PlayerPrefs.GetInt("HighScore") + "! Can you beat it? https://play.google.com/store/apps/details?id=com.belrovo.racecario @racecario #racecario") 
			+ "&amp;url=" + WWW.EscapeURL (string.Empty) + "&amp;related=" + WWW.EscapeURL (string.Empty) + "&amp;lang=" + WWW.EscapeURL ("en"));
		if (PlayerPrefs.GetInt ("Unlock3") == 0) {
			StartCoroutine (TwitterEnum ());
		}
	}

	/// <summary>
	/// Same delayed, re-checked unlock pattern as PostHighscoreEnum, for Unlock3.
	/// </summary>
	IEnumerator TwitterEnum() {
		yield return new WaitForSeconds (0.2f);
		if (PlayerPrefs.GetInt ("Unlock3") == 0) {
			GameObject unlockPrefab = Resources.Load<GameObject> ("Unlocks/Unlock3");

			GameObject newGO = Instantiate (unlockPrefab, new Vector3 (0.0f, 1.1f, -3.9f), transform.rotation);
			newGO.transform.SetParent (MAINCANVASgameObject.transform, false);
			PlayerPrefs.SetInt ("Unlock3", 1);
		}
	}

	/// <summary>
	/// Base URL that twitterButton appends its query to.
	/// </summary>
	private const string Address = "http://twitter.com/intent/tweet";

	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

	public GameObject adGameObject;

	string linkParameter = "https://play.google.com/store/apps/details?id=com.belrovo.racecario";
	string nameParameter = "The smash hit game! Race people around the world and become the fastest!";
	string captionParameter = "This game is going viral!";
	string descriptionParameter = "Play with thousands of people online, become the fastest racecar! How long can you last?";
	string pictureParameter = "http://images.racecario.example/share.png";
	string redirectParameter = "http://www.facebook.com/";

	/// <summary>
	/// Opens the feed dialog with the share fields, then grants Unlock2 once.
	/// </summary>
	public void FacebookButton() {
		ShareToFacebook (linkParameter, nameParameter, captionParameter, descriptionParameter, pictureParameter, redirectParameter);
		if (PlayerPrefs.GetInt ("Unlock2") == 0) {
			StartCoroutine (FacebookEnum ());
		}
	}

	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter) {
		Application.OpenURL (FACEBOOK_URL + 
			"?app_id=" + FACEBOOK_APP_ID +
			"&link=" + WWW.EscapeURL (linkParameter) + 
			"&name=" + WWW.EscapeURL (nameParameter) + 
			"&caption=" + WWW.EscapeURL (captionParameter) +
			"&description=" + WWW.EscapeURL (descriptionParameter) +
			"&picture=" + WWW.EscapeURL (pictureParameter) +
			"&redirect_uri=" + WWW.EscapeURL (redirectParameter));
	}

	/// <summary>
	/// Same delayed, re-checked unlock pattern, for Unlock2.
	/// </summary>
	IEnumerator FacebookEnum() {
		yield return new WaitForSeconds (0.2f);
		if (PlayerPrefs.GetInt ("Unlock2") == 0) {
			GameObject unlockPrefab = Resources.Load<GameObject> ("Unlocks/Unlock2");

			GameObject newGO = Instantiate (unlockPrefab, new Vector3 (0.0f, 1.1f, -3.9f), transform.rotation);
			newGO.transform.SetParent (MAINCANVASgameObject.transform, false);
			PlayerPrefs.SetInt ("Unlock2", 1);
		}
	}

	/// <summary>
	/// Opens the store page, then grants Unlock1 once.
	/// </summary>
	public void RateButton() {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.belrovo.racecario");
		if (PlayerPrefs.GetInt ("Unlock1") == 0) {
			StartCoroutine (RateEnum ());
		}
	}

	/// <summary>
	/// Same delayed, re-checked unlock pattern, for Unlock1.
	/// </summary>
	IEnumerator RateEnum() {
		yield return new WaitForSeconds (0.2f);
		if (PlayerPrefs.GetInt ("Unlock1") == 0) {
			GameObject unlockPrefab = Resources.Load<GameObject> ("Unlocks/Unlock1");

			GameObject newGO = Instantiate (unlockPrefab, new Vector3 (0.0f, 1.1f, -3.9f), transform.rotation);
			newGO.transform.SetParent (MAINCANVASgameObject.transform, false);
			PlayerPrefs.SetInt ("Unlock1", 1);
		}
	}

	/// <summary>
	/// Opens the subscription page, then grants Unlock5 once.
	/// </summary>
	public void YouTubeButton() {
		Application.OpenURL ("https://www.youtube.com/subscription_center?add_user=belrovo");
		if (PlayerPrefs.GetInt ("Unlock5") == 0) {
			StartCoroutine (YouTubeEnum ());
		}
	}

	/// <summary>
	/// Same delayed, re-checked unlock pattern, for Unlock5.
	/// </summary>
	IEnumerator YouTubeEnum() {
		yield return new WaitForSeconds (0.2f);
		if (PlayerPrefs.GetInt ("Unlock5") == 0) {
			GameObject unlockPrefab = Resources.Load<GameObject> ("Unlocks/Unlock5");

			GameObject newGO = Instantiate (unlockPrefab, new Vector3 (0.0f, 1.1f, -3.9f), transform.rotation);
			newGO.transform.SetParent (MAINCANVASgameObject.transform, false);
			PlayerPrefs.SetInt ("Unlock5", 1);
		}
	}

	public void restoreButton() {

	}

	public void removeAdsButton() {
	}

}
