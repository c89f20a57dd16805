// Stand-in for Photon PUN (not Photon's code): the client library the game's scripts call, with
// an in-process server and one local client. Answers of the server reach the scripts by name, on a
// later frame, through the engine stand-in's message path. Other players are peers on this server,
// driven by PhotonPeers.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object> { }
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}

	public class PunBehaviour : MonoBehaviour
	{
		public virtual void OnOwnershipRequest(object[] viewAndPlayer) { }
	}
}

public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }
public enum DisconnectCause { ExceptionOnConnect, DisconnectByServer, Exception }
public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class RoomOptions
{
	public bool IsVisible = true;
	public byte MaxPlayers;
}

public class RoomInfo
{
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal PhotonPlayer master;
	public string name { get; internal set; }
	public bool visible = true;
	public byte maxPlayers;
	public int playerCount { get { return players.Count; } }
	internal bool full { get { return maxPlayers > 0 && players.Count >= maxPlayers; } }
}

public class Room : RoomInfo { }

public class PhotonPlayer
{
	public int ID { get; internal set; }
	public string name = "";
	public string userId { get; internal set; }
	public bool isLocal { get; internal set; }
	public readonly ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();

	/// <summary>
	/// Copies the entries into this player only, and no property-change callback is broadcast,
	/// whereas PUN sends the change to the room and reports it with
	/// OnPhotonPlayerPropertiesChanged.
	/// </summary>
	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable properties)
	{
		foreach (KeyValuePair<object, object> p in properties) customProperties[p.Key] = p.Value;
	}

	public override string ToString() { return "#" + ID + " '" + name + "'"; }
}

public static class ScoreExtensions
{
	public static void SetScore(this PhotonPlayer player, int score) { player.customProperties["score"] = score; }

	public static int GetScore(this PhotonPlayer player)
	{
		object score;
		return player.customProperties.TryGetValue("score", out score) ? (int)score : 0;
	}
}

public static class PhotonExtensions
{
	public static PhotonView GetPhotonView(this GameObject go) { return go.GetComponent<PhotonView>(); }
}

public class PhotonStream
{
	readonly List<object> data;
	int read;
	public bool isWriting { get; private set; }
	internal PhotonStream(bool writing, List<object> data) { isWriting = writing; this.data = data; }
	public void SendNext(object value) { data.Add(value); }
	public object ReceiveNext() { return data[read++]; }
}

/// <summary>
/// Carries nothing in this stub, whereas PUN's PhotonMessageInfo gives the sender, the send time
/// and the view.
/// </summary>
public class PhotonMessageInfo { }

public class PhotonView : Photon.MonoBehaviour
{
	public int viewID;
	public PhotonPlayer owner;
	internal bool network;
	/// <summary>The scripts whose OnPhotonSerializeView carries this view's state.</summary>
	public List<Component> ObservedComponents = new List<Component>();

	public bool isSceneView { get { return owner == null; } }
	public bool isMine { get { return PhotonNetwork.offlineMode || owner == PhotonNetwork.player || (owner == null && PhotonNetwork.isMasterClient); } }

	/// <summary>
	/// Targets ending in ViaServer run locally at once here, while PUN runs them on this client
	/// only when the server sends them back; the parameters never leave this client.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		bool local = target == PhotonTargets.All || target == PhotonTargets.AllBuffered || target == PhotonTargets.AllViaServer
			|| target == PhotonTargets.AllBufferedViaServer || (target == PhotonTargets.MasterClient && PhotonNetwork.isMasterClient);
		if (local) RunRPC(methodName, parameters);
		if (target != PhotonTargets.MasterClient || !PhotonNetwork.isMasterClient) PhotonNetwork.SendToOthers(this, methodName, null);
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer != null && targetPlayer.isLocal) RunRPC(methodName, parameters);
		else PhotonNetwork.SendToOthers(this, methodName, targetPlayer);
	}

	/// <summary>Runs a [PunRPC] method of that name on every script of this view's object.</summary>
	internal void RunRPC(string methodName, object[] parameters)
	{
		foreach (UnityEngine.MonoBehaviour b in gameObject.GetComponents<UnityEngine.MonoBehaviour>())
		{
			System.Reflection.MethodInfo m = Engine.FindMethod(b.GetType(), methodName, parameters.Length);
			if (m != null && m.IsDefined(typeof(PunRPC), true)) Engine.Call(b, methodName, parameters);
		}
	}

	/// <summary>
	/// Sets the owner at once and tells no one, whereas PUN sends the change to the other clients
	/// in the room.
	/// </summary>
	public void TransferOwnership(int newOwnerId)
	{
		owner = PhotonNetwork.FindPlayer(newOwnerId);
		Engine.Print("Photon: view " + viewID + " now owned by " + owner);
	}

	internal void Serialize(PhotonStream stream)
	{
		foreach (Component c in ObservedComponents) Engine.Call(c, "OnPhotonSerializeView", stream, new PhotonMessageInfo());
	}
}

public static class PhotonNetwork
{
	const float SendInterval = 0.1f;
	internal static readonly List<Room> rooms = new List<Room>();
	static readonly List<Action> answers = new List<Action>();
	static readonly Dictionary<int, int> lastViewNumber = new Dictionary<int, int>();
	static int lastActor;
	static float nextSend;
	static bool offline;

	public static PhotonPlayer player { get; private set; }
	public static Room room { get; private set; }
	public static ConnectionState connectionState { get; private set; }
	public static bool insideLobby { get; private set; }
	public static bool autoCleanUpPlayerObjects = true;
	public static bool automaticallySyncScene;
	/// <summary>Round-trip time in ms reported by GetPing (a setting of the stand-in).</summary>
	public static int ping = 50;
	/// <summary>A setting of the stand-in: when false the server cannot be reached.</summary>
	public static bool serverReachable = true;

	public static string gameVersion { get; private set; }
	public static bool connected { get { return offline || connectionState == ConnectionState.Connected; } }
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get { return offline || (room != null && room.master == player); } }
	/// <summary>
	/// Local engine time here, whereas PUN's time is the server's clock, shared by every client in
	/// the room.
	/// </summary>
	public static double time { get { return Engine.time; } }
	/// <summary>
	/// A fixed setting here, not a measured round trip as in PUN.
	/// </summary>
	public static int GetPing() { return ping; }
	public static PhotonPlayer[] playerList { get { return room == null ? new[] { player } : room.players.ToArray(); } }

	public static bool offlineMode
	{
		get { return offline; }
		set { offline = value; if (value) connectionState = ConnectionState.Disconnected; }
	}

	internal static void Reset()
	{
		rooms.Clear(); answers.Clear(); lastViewNumber.Clear();
		lastActor = 0; nextSend = 0; offline = false; room = null; insideLobby = false; ping = 50;
		serverReachable = true; autoCleanUpPlayerObjects = true; automaticallySyncScene = false; gameVersion = null;
		connectionState = ConnectionState.Disconnected;
		player = new PhotonPlayer { ID = NextActor(), userId = "player1", isLocal = true };
		PhotonPeers.Reset();
	}

	internal static int NextActor() { return ++lastActor; }
	internal static PhotonPlayer FindPlayer(int id) { return rooms.SelectMany(r => r.players).Concat(new[] { player }).FirstOrDefault(p => p.ID == id); }

	static void Answer(string message, params object[] args) { answers.Add(() => Engine.Broadcast(message, args)); }

	internal static void Tick()
	{
		List<Action> due = answers.ToList();
		answers.Clear();
		foreach (Action a in due) a();
		if (Engine.time + 1e-4f < nextSend) return;
		nextSend = Engine.time + SendInterval;
		if (room == null) return;
		foreach (PhotonView view in Views().Where(v => v.isMine).ToList())
			view.Serialize(new PhotonStream(true, new List<object>()));
	}

	public static bool ConnectUsingSettings(string version)
	{
		offline = false;
		gameVersion = version;
		connectionState = ConnectionState.Connecting;
		answers.Add(() =>
		{
			if (!serverReachable)
			{
				connectionState = ConnectionState.Disconnected;
				Engine.Broadcast("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
				return;
			}
			connectionState = ConnectionState.Connected;
			insideLobby = true;
			Engine.Print("Photon: connected (" + version + ")");
			Engine.Broadcast("OnJoinedLobby");
		});
		return true;
	}

	/// <summary>When the server has gone away, a request ends the connection instead of being answered.</summary>
	static bool Lost()
	{
		if (offline || serverReachable) return false;
		connectionState = ConnectionState.Disconnected;
		LeaveRoomQuietly();
		Answer("OnConnectionFail", DisconnectCause.DisconnectByServer);
		Answer("OnDisconnectedFromPhoton");
		return true;
	}

	public static void Disconnect()
	{
		if (connectionState != ConnectionState.Connected) return;
		LeaveRoomQuietly();
		connectionState = ConnectionState.Disconnected;
		insideLobby = false;
		Engine.Print("Photon: disconnected");
		Answer("OnDisconnectedFromPhoton");
	}

	public static bool JoinLobby()
	{
		if (!connected || Lost()) return false;
		insideLobby = true;
		Answer("OnJoinedLobby");
		return true;
	}

	/// <summary>
	/// Only clears the flag, and no OnLeftLobby message follows, unlike PUN.
	/// </summary>
	public static bool LeaveLobby()
	{
		insideLobby = false;
		return true;
	}

	public static RoomInfo[] GetRoomList() { return rooms.Where(r => r.visible).ToArray(); }

	public static bool JoinRandomRoom()
	{
		if (!connected || Lost()) return false;
		Room found = offline ? null : rooms.FirstOrDefault(r => r.visible && !r.full);
		if (found == null) { Answer("OnPhotonRandomJoinFailed"); return true; }
		Enter(found);
		Engine.Print("Photon: joined room " + found.name);
		Answer("OnJoinedRoom");
		return true;
	}

	public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby)
	{
		if (!connected || Lost()) return false;
		if (!offline && rooms.Any(r => r.name == roomName)) { Answer("OnPhotonCreateRoomFailed"); return true; }
		Room created = new Room { name = roomName, visible = options.IsVisible, maxPlayers = options.MaxPlayers, master = player };
		if (!offline) rooms.Add(created);
		Enter(created);
		Engine.Print("Photon: created room " + roomName);
		Answer("OnJoinedRoom");
		return true;
	}

	static void Enter(Room r)
	{
		LeaveRoomQuietly();
		r.players.Add(player);
		if (r.master == null) r.master = player;
		room = r;
	}

	/// <summary>
	/// No OnLeftRoom message is broadcast here, unlike PUN.
	/// </summary>
	public static bool LeaveRoom()
	{
		if (room == null) return false;
		Engine.Print("Photon: left room " + room.name);
		LeaveRoomQuietly();
		return true;
	}

	static void LeaveRoomQuietly()
	{
		if (room == null) return;
		RemoveFromRoom(room, player);
		DestroyViews(view => true);
		room = null;
	}

	/// <summary>The views of the active objects that were instantiated over the network.</summary>
	internal static IEnumerable<PhotonView> Views()
	{
		return Engine.Live().Select(g => g.GetComponent<PhotonView>()).Where(v => v != null && v.network);
	}

	/// <summary>Removes the objects that were instantiated over the network and fit the test.</summary>
	static void DestroyViews(Func<PhotonView, bool> which)
	{
		foreach (PhotonView view in Views().Where(which).ToList())
			UnityEngine.Object.Destroy(view.gameObject);
	}

	internal static void RemoveFromRoom(Room r, PhotonPlayer p)
	{
		r.players.Remove(p);
		if (r.players.Count == 0) rooms.Remove(r);
		else if (r.master == p) r.master = r.players[0];
	}

	public static void LoadLevel(int level) { UnityEngine.SceneManagement.SceneManager.LoadScene(level); }

	/// <summary>
	/// Empty here, whereas PUN deletes the view's buffered RPCs on the server; this stub keeps
	/// none.
	/// </summary>
	public static void RemoveRPCs(PhotonView view) { }

	/// <summary>
	/// The group argument is ignored here, whereas PUN uses it as the object's interest group.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		return room == null && !offline ? null : InstantiateFor(player, prefabName, position, rotation);
	}

	/// <summary>
	/// The group and data arguments are ignored, so the object gets none of the instantiation data
	/// it would carry in PUN.
	/// </summary>
	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
	{
		return isMasterClient && (room != null || offline) ? InstantiateFor(null, prefabName, position, rotation) : null;
	}

	internal static int NextViewId(PhotonPlayer owner)
	{
		int actor = owner == null ? 0 : owner.ID, n;
		lastViewNumber.TryGetValue(actor, out n);
		lastViewNumber[actor] = ++n;
		return actor * 1000 + n;
	}

	internal static GameObject InstantiateFor(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation)
	{
		int id = NextViewId(owner);
		GameObject go = Engine.Spawn((GameObject)Resources.Load(prefabName), position, rotation, g =>
		{
			if (owner != null && !owner.isLocal) g.name = owner.name + "/" + prefabName;
			PhotonView view = g.GetComponent<PhotonView>() ?? g.AddComponent<PhotonView>();
			view.viewID = id;
			view.owner = owner;
			view.network = true;
		});
		Engine.Print("Photon: " + prefabName + " made, view " + id + (owner == null ? " (room)" : " of " + owner));
		return go;
	}

	/// <summary>An RPC that leaves this client: printed as sent, when the room has someone to get it.</summary>
	internal static void SendToOthers(PhotonView view, string method, PhotonPlayer target)
	{
		if (room == null || room.players.Count < 2) return;
		Engine.Print("Photon: RPC " + method + " of view " + view.viewID + " sent to " + (target == null ? "others" : target.ToString()));
	}

	internal static void PeerLeft(PhotonPlayer peer)
	{
		DestroyViews(view => view.owner == peer);
		Answer("OnPhotonPlayerDisconnected", peer);
	}
}

/// <summary>
/// The server's side of the other players' clients, for the start's "peer" commands and the tests.
/// </summary>
public static class PhotonPeers
{
	static readonly Dictionary<string, PhotonPlayer> peers = new Dictionary<string, PhotonPlayer>();
	static readonly Dictionary<string, GameObject> clientCars = new Dictionary<string, GameObject>();

	static PhotonPlayer Peer(string name)
	{
		PhotonPlayer p;
		if (!peers.TryGetValue(name, out p)) peers[name] = p = new PhotonPlayer { ID = PhotonNetwork.NextActor(), userId = name, name = name };
		return p;
	}

	internal static void Reset() { peers.Clear(); clientCars.Clear(); }

	/// <summary>The peer opens a visible room of its own, named after it.</summary>
	public static void Host(string name)
	{
		PhotonPlayer p = Peer(name);
		Room r = new Room { name = name, master = p };
		r.players.Add(p);
		PhotonNetwork.rooms.Add(r);
		Engine.Print("Photon: " + name + " opened room " + name);
	}

	/// <summary>The peer joins the local client's room.</summary>
	public static void Join(string name)
	{
		Room r = PhotonNetwork.room;
		if (r == null) { Engine.Print("Photon: not in a room"); return; }
		r.players.Add(Peer(name));
		Engine.Print("Photon: " + name + " joined room " + r.name);
	}

	public static void Leave(string name)
	{
		PhotonPlayer p = Peer(name);
		Room r = PhotonNetwork.rooms.FirstOrDefault(x => x.players.Contains(p));
		if (r == null) return;
		PhotonNetwork.RemoveFromRoom(r, p);
		clientCars.Remove(name);
		Engine.Print("Photon: " + name + " left room " + r.name);
		if (r == PhotonNetwork.room) PhotonNetwork.PeerLeft(p);
	}

	public static void Score(string name, int score) { Peer(name).SetScore(score); }

	/// <summary>The peer's client puts its PlayerCar and Trail into the room.</summary>
	public static void Car(string name)
	{
		PhotonPlayer p = Peer(name);
		if (PhotonNetwork.room == null || !PhotonNetwork.room.players.Contains(p)) { Engine.Print("Photon: " + name + " is not in the room"); return; }
		GameObject car = PhotonNetwork.InstantiateFor(p, "PlayerCar", Vector3.zero, Quaternion.identity);
		PhotonNetwork.InstantiateFor(p, "Trail", Vector3.zero, Quaternion.identity);
		GameObject copy = Engine.BuildDetached("PlayerCar");
		PhotonView view = copy.GetComponent<PhotonView>();
		view.viewID = car.GetComponent<PhotonView>().viewID;
		view.owner = p;
		clientCars[name] = copy;
	}

	/// <summary>The peer's car reports its place: its client's copy writes, the local copy reads.</summary>
	public static void Move(string name, float x, float y)
	{
		GameObject copy;
		if (!clientCars.TryGetValue(name, out copy)) { Engine.Print("Photon: " + name + " has no car"); return; }
		copy.GetComponent<Rigidbody2D>().position = new Vector2(x, y);
		List<object> data = new List<object>();
		copy.GetComponent<PhotonView>().Serialize(new PhotonStream(true, data));
		PhotonView local = PhotonNetwork.Views().FirstOrDefault(v => v.viewID == copy.GetComponent<PhotonView>().viewID);
		if (local != null) local.Serialize(new PhotonStream(false, data));
	}

	/// <summary>An RPC from the peer's car, run on this client's copy of that car.</summary>
	public static void Rpc(string name, string method, params object[] args)
	{
		PhotonView car = CarOf(Peer(name));
		if (car == null) Engine.Print("Photon: " + name + " has no car");
		else car.RunRPC(method, args);
	}

	/// <summary>The peer asks for the view of the local player's car.</summary>
	public static void Own(string name)
	{
		PhotonView car = CarOf(PhotonNetwork.player);
		if (car != null) Engine.Broadcast("OnOwnershipRequest", new object[] { new object[] { car, Peer(name) } });
	}

	static PhotonView CarOf(PhotonPlayer owner)
	{
		return PhotonNetwork.Views().FirstOrDefault(v => v.owner == owner && v.tag == "PlayerControl");
	}
}
