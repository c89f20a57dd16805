/*
 * Drives 1v1 matchmaking through Photon: Awake joins the lobby when connected, the lobby callback
 * joins a random room, and a failed join creates a two-player room. Once in a room,
 * waitingForOpponent polls every 0.1 seconds until a second player arrives, then runs a countdown
 * and loads scene 5. A player disconnect and the menu button both return to scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ExitGames.Client.Photon;

public class OnevsOneWaitingRoom : MonoBehaviour {

	RoomInfo[] roomsList;
	
	private GameObject MainMenuCam;
	public Text txt;
	private int refreshTimer = 0;
	private string roomName = "Racecario1v1";
	public GameObject mainMenuButton;

	private bool searchingForPlayer2 = false;
	public static bool returnToMainMenuFrom1v1 = false;

	public AudioSource audioSource;
	public AudioClip clip;
	public AudioClip clip2;
	public static bool onceBool = false;

	//---------------Awake()----------------------------
	void Awake()
	{
		if(returnToMainMenuFrom1v1){
			returnToMainMenuFrom1v1 = false;
		}
		// With scene sync on, the master's LoadLevel call moves every client in the room.
		PhotonNetwork.automaticallySyncScene = true;
		if(PhotonNetwork.connectionState==ConnectionState.Connected)
		{
			PhotonNetwork.JoinLobby();
		}
	}
	//------------------------
	public void MainMenu()
	{
		MainMenuCam = GameObject.FindGameObjectWithTag ("MainMenuCamera");
		Destroy (MainMenuCam);

		returnToMainMenuFrom1v1 = true;
		if(PhotonNetwork.room!=null)
		{
			PhotonNetwork.LeaveRoom();
		}
		PhotonJoin.isSet=false;
		PhotonNetwork.Disconnect ();
		onceBool = false;
		SceneManager.LoadScene (1);
	}
	//-----------------------
	void OnJoinedLobby()
	{
		// A random join that fails triggers OnPhotonRandomJoinFailed, which hosts instead.
		PhotonNetwork.JoinRandomRoom();
	}
	//--------------------------------
	void OnPhotonRandomJoinFailed()
	{
		
		Debug.Log ("Failed to find a room, creating new room");
		
		ExitGames.Client.Photon.Hashtable customPlayerProperties = new ExitGames.Client.Photon.Hashtable ();
		customPlayerProperties.Add ("Score", 0);
		customPlayerProperties.Add ("PlayerName", "Name");
		PhotonNetwork.player.SetCustomProperties (customPlayerProperties);
		PhotonNetwork.autoCleanUpPlayerObjects = true;
		
		RoomOptions roomoptions = new RoomOptions () { IsVisible = true, MaxPlayers= 2 };
		// Appending the user id makes the room name unique per host; rooms cap at two players.
		PhotonNetwork.CreateRoom (roomName + PhotonNetwork.player.userId, roomoptions, TypedLobby.Default);
	}
	//----------------------------
	void OnPhotonPlayerDisconnected()
	{
		Debug.Log ("Player Disconnected: Returning to Menu");
		StartCoroutine(LoadMainMenu());
	}
	//----------------
	IEnumerator LobbyReJoin()
	{
		Debug.Log ("Rejoining Lobby");
		PhotonNetwork.JoinLobby ();
		yield return new WaitForSeconds(3f);
	}
	//--------------------
	public void RefreshJoinRoom()
	{
		// Leaving room and lobby, then joining the lobby again, restarts matchmaking through
		// OnJoinedLobby.
		PhotonNetwork.LeaveRoom ();
		PhotonNetwork.LeaveLobby ();
		StartCoroutine (LobbyReJoin());
	}
	//-----------------
	void OnJoinedRoom()
	{
		// A master client with ping over 100 ms abandons the room and rejoins the lobby to search
		// again.
		if(PhotonNetwork.isMasterClient && PhotonNetwork.GetPing() > 100){
			Debug.Log("Ping over 100, Retrying to join instead of Host");
			RefreshJoinRoom();
		}

		else{
			searchingForPlayer2 = true;
			StartCoroutine(waitingForOpponent());
		}
		}
	//----------------------
	void reCheckConnection()
	{
		// Polling stops unless the client is in both a lobby and a room right after the refresh.
		searchingForPlayer2 = false;
		RefreshJoinRoom ();
		Debug.Log ("Refreshing Connection");
		refreshTimer = 0;
		if(PhotonNetwork.insideLobby && PhotonNetwork.inRoom){
			searchingForPlayer2 = true;
		}
	}
	//----------------------
	public IEnumerator waitingForOpponent()
	{
		while (searchingForPlayer2) {
			// 100 polls at 0.1 seconds each is about ten seconds without an opponent.
			if (refreshTimer == 100) {
				reCheckConnection();
			}
			// At two players, the menu button hides, the countdown runs in parallel, and scene 5
			// loads after three seconds.
			if (PhotonNetwork.room.playerCount == 2) {

				oneVsOneWaitingText.findingOpp = true;

				mainMenuButton.SetActive (false);
				StartCoroutine(roundCountDown());
				yield return new WaitForSeconds (3f);
				PhotonNetwork.LoadLevel (5);
			}
			yield return new WaitForSeconds (0.1f);
			refreshTimer += 1;
		}
	}
	//----------------------
	IEnumerator roundCountDown()
	{
		// Each tick sounds only when the sfx preference equals 1; the final GO uses the second
		// clip.
		if(PlayerPrefs.GetInt("sfx")==1){
			audioSource.PlayOneShot(clip);
		}
		// Four steps of 0.75 seconds span the three-second wait before the level loads.
		txt.text = "3";

		yield return new WaitForSeconds (.75f);
		if(PlayerPrefs.GetInt("sfx")==1){
			audioSource.PlayOneShot(clip);
		}
		txt.text = "2";

		yield return new WaitForSeconds(.75f);
		if(PlayerPrefs.GetInt("sfx")==1){
			audioSource.PlayOneShot(clip);
		}
		txt.text = "1";

		yield return new WaitForSeconds(.75f);
		if(PlayerPrefs.GetInt("sfx")==1){
			audioSource.PlayOneShot(clip2);
		}
		txt.text = "GO!";

		yield return new WaitForSeconds(.75f);
	}
	//-------------------------
	IEnumerator LoadMainMenu()
	{
		PhotonJoin.isSet = false;
		yield return new WaitForSeconds(2f);
		PhotonNetwork.LeaveRoom();
		PhotonJoin.isSet = false;
		SceneManager.LoadScene (1);	
	}
}
