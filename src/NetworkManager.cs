/*
 * Drives the Photon matchmaking flow. Once connected, it joins the lobby, then either joins a
 * random existing room or creates its own. On entering a room it spawns the local car and its
 * trail over the network. Room creation is reached both when the lobby reports no rooms and when a
 * random join fails, and both paths use the same setup. Every connection failure, disconnection
 * and room-creation failure ends the same way: disconnect, then load scene index 1. A static
 * offline flag is exposed through two static setters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class NetworkManager : Photon.MonoBehaviour
{
    /// <summary>
    /// Static, so the value is shared by every instance and outlives scene loads.
    /// </summary>
    public static bool offlineMode = false;
    private RoomInfo[] roomsList;
    public string playerPrefabName = "PlayerCar";
    public string trailPrefabName = "Trail";
    private string roomName = "Racecario";

    public static bool checkWifi = false;

    /// <summary>
    /// Joins the lobby only when a connection already exists; joining triggers OnJoinedLobby, which
    /// picks or creates a room.
    /// </summary>
    private void Awake()
    {
        if (PhotonNetwork.connectionState == ConnectionState.Connected)
        {
            PhotonNetwork.JoinLobby();
        }
    }

    IEnumerator GetRoomListUpdate()
    {
        roomsList = PhotonNetwork.GetRoomList();
        yield return new WaitForSeconds(0.1f);
    }

    void OnJoinedLobby()
    {
        if (PhotonNetwork.room == null)
        {
            // A coroutine runs synchronously up to its first yield, so roomsList is already filled
            // when the length check below reads it.
            StartCoroutine("GetRoomListUpdate");

            if (roomsList.Length != 0)
            {
                Debug.Log("Joining random room");
                PhotonNetwork.JoinRandomRoom();
            }
            else
            {
                Debug.Log("no rooms, creating new room");

                // Set our fist custom properties (we won't add to this later on so it won't increase bandwidth)
                ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();
                customProperties.Add("Score", 0);
                customProperties.Add("PlayerName", "Name");
                PhotonNetwork.player.SetCustomProperties(customProperties);

                PhotonNetwork.autoCleanUpPlayerObjects = true;

                // Caps rooms at 15 players; the room name is the fixed prefix followed by the
                // creating player's user id.
                RoomOptions roomOptions = new RoomOptions() { IsVisible = true, MaxPlayers = 15 };
                PhotonNetwork.CreateRoom(roomName + PhotonNetwork.player.userId, roomOptions, TypedLobby.Default);
            }
        }
    }

    void OnJoinedRoom()
    {
        if (PhotonNetwork.player.isLocal == true)
        {
            // Both objects spawn at the origin, and NetworkPlayer later pairs the car with its
            // trail by view ID, so the trail has to be instantiated right after the car.
            PhotonNetwork.Instantiate(playerPrefabName, new Vector3(0f, 0f, 0f), Quaternion.identity, 0);
            PhotonNetwork.Instantiate(trailPrefabName, new Vector3(0f, 0f, 0f), Quaternion.identity, 0);
        }
    }

    /// <summary>
    /// Repeats the setup from the empty-lobby branch of OnJoinedLobby, so a failed random join
    /// still ends in a newly created room.
    /// </summary>
    void OnPhotonRandomJoinFailed()
    {
        // Set our fist custom properties (we won't add to this later on so it won't increase bandwidth)
        ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();
        customProperties.Add("Score", 0);
        customProperties.Add("PlayerName", "Name");
        PhotonNetwork.player.SetCustomProperties(customProperties);

        PhotonNetwork.autoCleanUpPlayerObjects = true;

        RoomOptions roomOptions = new RoomOptions() { IsVisible = true, MaxPlayers = 15 };
        PhotonNetwork.CreateRoom(roomName + PhotonNetwork.player.userId, roomOptions, TypedLobby.Default);
    }

    void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        Debug.Log("Failed to connect to photon");

        PhotonNetwork.Disconnect();
        SceneManager.LoadScene(1);
    }

    void OnConnectionFail()
    {
        Debug.Log("Connection Failed");

        // Removes buffered RPCs sent through this object's view before disconnecting and returning
        // to scene 1.
        PhotonNetwork.RemoveRPCs(photonView);
        PhotonNetwork.Disconnect();
        SceneManager.LoadScene(1);
    }

    void OnDisconnectedFromPhoton()
    {
        Debug.Log("Disconnected from photon");

        PhotonNetwork.RemoveRPCs(photonView);
        PhotonNetwork.Disconnect();
        SceneManager.LoadScene(1);
    }

    void OnPhotonCreateRoomFailed()
    {
        Debug.Log("Failed to create room");

        PhotonNetwork.Disconnect();
        SceneManager.LoadScene(1);
    }

    public static void setOfflineModeTrue()
    {
        offlineMode = true;
    }

    public static void setOfflineModeFalse()
    {
        offlineMode = false;
    }
}
