// The start's scene and prefab layouts: what Unity's scene and prefab files would hold, built in
// code. Each layout makes the objects that the scripts of its scene look up or are linked to,
// places the game's scripts, links what they need, and leaves art blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Layout
{
	/// <summary>
	/// The assembly that holds the game's scripts. LinkAll fills fields only on types from it, and
	/// Placeholder never creates a component of one of its types.
	/// </summary>
	static readonly Assembly game = typeof(MainMenuScript).Assembly;
	/// <summary>
	/// Types that get a blank, named asset from Art. An array of one of these types, or of Color,
	/// is created with 60 entries.
	/// </summary>
	static readonly Type[] art = { typeof(Sprite), typeof(Material), typeof(Texture), typeof(AudioClip), typeof(Mesh) };
	/// <summary>
	/// Holds the objects made since the list was last replaced. Make appends to it, and Built,
	/// Scene and LinkNew start a new list before building, so LinkAll walks only the current layout
	/// or prefab.
	/// </summary>
	static List<GameObject> made = new List<GameObject>();

	public static void Register()
	{
		Engine.RegisterScene(0, Boot);
		Engine.RegisterScene(1, Menu);
		Engine.RegisterScene(2, Online);
		Engine.RegisterScene(3, Offline);
		Engine.RegisterScene(4, WaitingRoom);
		Engine.RegisterScene(5, OneVsOne);
		// Each of the five unlock names gets the same pop-up. Built wraps the builder, so every
		// instantiation builds the objects anew and links them.
		for (int n = 1; n <= 5; n++) Engine.RegisterPrefab("Unlocks/Unlock" + n, Built(UnlockPopUp));
		Engine.RegisterPrefab("PlayerCar", Built(PlayerCar));
		Engine.RegisterPrefab("Trail", Built(() => TrailObject("Trail", "Trail", typeof(PhotonView))));
		Engine.RegisterPrefab("Physics Box", Built(() => Make("Physics Box", null, null, typeof(PhotonView))));
		for (int n = 2; n <= 11; n++)
		{
			// The loop variable is copied first. A C# for loop shares one variable across
			// iterations, so without the copy every lambda would see its final value, 12.
			int bot = n;
			Engine.RegisterPrefab("OfflineBotTrail" + bot, Built(() => TrailObject("OfflineBotTrail" + bot, "BotTrail" + bot)));
			// The bot prefab's trail is the last object tagged BotTrailN found when the bot is
			// built. If no such object exists, LastOrDefault gives null.
			Engine.RegisterPrefab("bot" + bot, Built(() => Bot(bot, GameObject.FindGameObjectsWithTag("BotTrail" + bot).LastOrDefault())));
		}
	}

	/// <summary>A new object with the given components, under a parent if one is given.</summary>
	public static GameObject Make(string name, string tag, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent.transform);
		foreach (Type t in components) go.AddComponent(t);
		// Recording the object here is what lets LinkAll visit it.
		made.Add(go);
		return go;
	}

	static Func<GameObject> Built(Func<GameObject> build)
	{
		// Starting a new made list, then building, then linking gives each instance its own
		// placeholders. The root is returned only after every empty field has been filled.
		return () => { made = new List<GameObject>(); GameObject root = build(); LinkAll(); return root; };
	}

	/// <summary>Links one object added to the running scene.</summary>
	public static GameObject LinkNew(GameObject go)
	{
		// Only the given object is walked; any placeholders it gets are not linked in turn.
		made = new List<GameObject> { go };
		LinkAll();
		return go;
	}

	static void Scene(Action build)
	{
		// The list is replaced before the scene builder runs, so objects from earlier scenes or
		// prefabs are not linked again.
		made = new List<GameObject>();
		build();
		LinkAll();
	}

	/// <summary>
	/// Fills each serialized field of the game's scripts that the layout left empty: with the
	/// component of its type on the same object, else a blank placeholder of that engine type.
	/// Arrays of art hold 60 (one a skin); a project script is never made here.
	/// </summary>
	static void LinkAll()
	{
		// The walk runs over a copy of made, because Placeholder calls Make and grows the list.
		// Objects created as placeholders are therefore not walked themselves. The loop climbs
		// each script's class chain only while it stays in the game assembly, and DeclaredOnly
		// keeps inherited fields from being seen twice. A field is filled only if it is public or
		// marked SerializeField and reads as null, so value-type fields are never touched.
		foreach (GameObject owner in made.ToList())
			foreach (MonoBehaviour script in owner.GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly == game))
				for (Type t = script.GetType(); t != null && t.Assembly == game; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(script) == null)
							f.SetValue(script, Placeholder(owner, f.Name, f.FieldType));
	}

	static object Placeholder(GameObject owner, string field, Type type)
	{
		// This name is used for made objects and assets. For example, field icons on object
		// MainMenu gives MainMenu.icons, and its array entries are named MainMenu.icons0 through
		// MainMenu.icons59.
		string name = owner.name + "." + field;
		if (type == typeof(string)) return "";
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			// A Sprite[] field gets 60 blank sprites. A Color[] field gets 60 default colors,
			// because the fill loop stops at once for Color. Any other element type, such as
			// GameObject[], gets an empty array.
			Array array = Array.CreateInstance(element, art.Contains(element) || element == typeof(Color) ? 60 : 0);
			for (int i = 0; i < array.Length && element != typeof(Color); i++) array.SetValue(Art(element, name + i), i);
			return array;
		}
		if (art.Contains(type)) return Art(type, name);
		// A GameObject field gets a new empty child of its owner.
		if (type == typeof(GameObject)) return Make(name, null, owner);
		// Fields of any other non-component type are left null.
		if (!typeof(Component).IsAssignableFrom(type)) return null;
		Component same = owner.GetComponent(type);
		// A component already on the owner is reused. A game script missing from the owner yields
		// null, so that field stays empty.
		if (same != null || type.Assembly == game) return same;
		GameObject holder = Make(name, null, owner);
		// Every GameObject already carries its Transform, so the holder's own Transform is
		// returned instead of adding another one. For any other type, a new component is added on
		// the child holder.
		return type == typeof(Transform) ? holder.transform : holder.AddComponent(type);
	}

	static object Art(Type type, string name)
	{
		// The asset is created through its parameterless constructor. A material also gets a named
		// blank texture, so reading its mainTexture gives an object rather than null.
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
		asset.name = name;
		if (asset is Material) ((Material)asset).mainTexture = new Texture { name = name };
		return asset;
	}

	static T Add<T>(string name, string tag = null, GameObject parent = null) where T : Component
	{
		return Make(name, tag, parent, typeof(T)).GetComponent<T>();
	}

	static GameObject Label(string name, string tag, string text = "")
	{
		Text label = Add<Text>(name, tag);
		label.text = text;
		return label.gameObject;
	}

	/// <summary>
	/// Created inactive, so the object stays unseen and unfound by active-object lookups until a
	/// script shows it.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null)
	{
		GameObject go = Make(name, null, parent);
		go.SetActive(false);
		return go;
	}

	static GameObject TrailObject(string name, string tag, params Type[] extra)
	{
		// Any extra components come first. Every trail gets a mesh filter, a renderer and a
		// PolygonCollider2D, and the renderer gets its own named material.
		GameObject trail = Make(name, tag, null, extra.Concat(new[] { typeof(MeshFilter), typeof(MeshRenderer), typeof(PolygonCollider2D) }).ToArray());
		trail.GetComponent<MeshRenderer>().material = new Material { name = name + ".material" };
		return trail;
	}

	// Scene 0: boot.
	static void Boot()
	{
		Scene(() =>
		{
			Make("InitGame", null, null, typeof(InitGame));
			// The tag lets Menu find this object. DontDestroyMusic keeps it alive after scene 0 is
			// unloaded.
			Make("Music", "Music", null, typeof(AudioSource), typeof(DontDestroyMusic));
		});
	}

	// Scene 1: the main menu, with its credits and character select screens.
	static void Menu()
	{
		Scene(() =>
		{
			MainMenuScript menu = Add<MainMenuScript>("MainMenu");
			menu.MAINCANVASgameObject = Label("MainCanvas", null, "Main menu");
			menu.CREDITSgameObject = Label("Credits", null, "Credits");
			GameObject select = menu.CHARACTERSELECTgameObject = Label("CharacterSelect", null, "Character select");
			// The credits and character select screens start hidden, so only the main canvas
			// shows. The online button also starts non-interactable.
			menu.CREDITSgameObject.SetActive(false);
			select.SetActive(false);
			menu.onlineButton = Add<Button>("OnlineButton");
			menu.onlineButton.interactable = false;

			// Placed under the hidden select screen, so this script and the objects below it are
			// inactive until that screen is shown.
			CharacterSelectScript chooser = Add<CharacterSelectScript>("CharacterSelectScript", null, select);
			chooser.MAINCHARACTERgameObject = Make("Preview", null, select, typeof(CustomizeCharacter), typeof(Image));
			chooser.TEXTgameObject = Make("Hint", null, select, typeof(UnlockNumber), typeof(Text), typeof(Image));
			chooser.character = Make("TrailPreview", null, select, typeof(CustomizeTrail2), typeof(SpriteRenderer)).GetComponent<CustomizeTrail2>();
			menu.characterSelectGear = Make("Gear", null, select, typeof(CustomizeCharacter3), typeof(Image));
			menu.highlightControlsGO = Make("HighlightControls", null, select, typeof(HighlightControls));
			// One child object is made for each of the five control choices;
			// HighlightControls.Changed turns all of them off.
			menu.highlightControlsGO.GetComponent<HighlightControls>().highlights = new[] { "LeftRight", "Swipe", "Controller", "PCControl01", "PCControl02" }
				.Select(n => Make("Highlight" + n, null, menu.highlightControlsGO)).ToArray();

			Make("UIController", null, null, typeof(UIController), typeof(InputField));
			Make("DisplayName", null, null, typeof(DisplayName), typeof(Text));
			// This lookup depends on the Music object kept from scene 0, so Boot must have run
			// before this scene.
			Add<ChangeMusic>("ChangeMusic").audioSource = GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>();
			Add<PhotonJoin>("PhotonJoin");
			Add<AdMobScript2>("AdMobScript2");
			Add<RandomizeHelpText>("RandomizeHelpText");
			Make("TypeWriter", null, null, typeof(Text), typeof(UITextTypeWriter)).GetComponent<Text>().text = "Choose a name";
			Make("MainMenuCamera", "MainMenuCamera", null, typeof(Camera), typeof(DontDestroyCamera));
		});
	}

	// Scene 2: the online run.
	static void Online()
	{
		Scene(() =>
		{
			Add<NetworkManager>("NetworkManager");
			Make("ScoreText", "ScoreText", null, typeof(Text), typeof(Animation));
			// Six labels, each tagged with its own name.
			foreach (string tag in new[] { "FirstDisplay", "SecondDisplay", "ThirdDisplay", "FirstScore", "SecondScore", "ThirdScore" }) Label(tag, tag);
			Add<Animation>("MaxSpeedText", "MaxSpeedText");
			GameObject spawners = Spawners();
			// The power-up pickups sit under the hidden Spawners object, next to the ten grids.
			foreach (string power in new[] { "X2Fuel", "X3Trail" }) Make(power, power, spawners, typeof(SpawnPowerups), typeof(SpriteRenderer), typeof(Collider2D));
			Add<PlayButtonFix>("PlayButtonFix").minimapCam = Hidden("MinimapCamera");
			Add<DisappearAfter3Seconds>("DisappearAfter3Seconds");
			Add<DeactiveParticles>("DeactiveParticles").particleObject = Hidden("Particles");
			Add<InGameOrientation>("InGameOrientation");
			Make("LeaderboardFade", null, null, typeof(Animation), typeof(playFadeAnim));
			// A tagged collider object for the dead zone.
			Add<Collider2D>("Deadzone", "Deadzone");
		});
	}

	/// <summary>The pickups, under the Spawners object that FasterLoadScript shows 2 s in.</summary>
	static GameObject Spawners()
	{
		GameObject spawners = Hidden("Spawners");
		// Ten grid pickups are made under the hidden parent, all with the same name and tag.
		for (int i = 0; i < 10; i++) Make("WhiteGrid", "WhiteGrid", spawners, typeof(SpawnObjects), typeof(SpriteRenderer), typeof(Collider2D));
		FasterLoadScript loader = Add<FasterLoadScript>("FasterLoadScript");
		loader.Spawners = spawners;
		loader.Grid01 = Hidden("Grid01");
		return spawners;
	}

	static GameObject UnlockPopUp()
	{
		GameObject popUp = Label("Unlock", null, "New skin unlocked");
		popUp.AddComponent<DestroyNewUnlocks>();
		return popUp;
	}

	// The networked car: the same prefab for the local car and the other players' cars.
	static GameObject PlayerCar()
	{
		// The car carries the network, score, trail and customization scripts together with a
		// body, a collider and a sprite.
		GameObject car = Make("PlayerCar", "PlayerControl", null, typeof(PhotonView), typeof(Player), typeof(NetworkPlayer),
			typeof(PlayerScoreManager), typeof(RacecarTrail), typeof(CustomizeTrail), typeof(CustomizeCharacter2),
			typeof(CustomizePowerUpColor), typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(SpriteRenderer));
		Player player = car.GetComponent<Player>();
		NetworkPlayer network = car.GetComponent<NetworkPlayer>();
		// Adding NetworkPlayer to the PhotonView's observed components makes it part of the view's
		// synchronized state.
		car.GetComponent<PhotonView>().ObservedComponents.Add(network);
		// Steering, trail and collider start disabled, so a new instance neither moves, draws a
		// trail nor collides until they are switched on.
		player.enabled = false;
		car.GetComponent<RacecarTrail>().enabled = false;
		car.GetComponent<PolygonCollider2D>().enabled = false;

		GameObject nameTag = Make("NameTag", null, car, typeof(Text), typeof(TrailTransform), typeof(TransformFix));
		// The name tag follows the car's Rigidbody2D.
		nameTag.GetComponent<TrailTransform>().followThis = car.GetComponent<Rigidbody2D>();
		// Player and NetworkPlayer share the same name tag, camera and canvas objects.
		player.nameCanvas = network.nameCanvas = nameTag;
		player.nameText = network.nameText = nameTag.GetComponent<Text>();
		player.myCamera = network.myCamera = Hidden("PlayerCar.Camera", car);
		player.cam = player.myCamera.AddComponent<Camera>();
		player.myCanvas = network.myCanvas = Hidden("PlayerCar.Canvas", car);
		// The touch controls are hidden children of the hidden canvas.
		player.leftButtonGO = Hidden("LeftButton", player.myCanvas);
		player.rightButtonGO = Hidden("RightButton", player.myCanvas);
		player.controllerGO = Hidden("Controller", player.myCanvas);
		return car;
	}

	// Scene 3: the offline run with its bots.
	static void Offline()
	{
		Scene(() =>
		{
			GameObject car = Make("Car", "PlayerControl", null, typeof(OfflinePlayer), typeof(RacecarTrail), typeof(CustomizeTrail),
				typeof(Rigidbody2D), typeof(PolygonCollider2D));
			OfflinePlayer player = car.GetComponent<OfflinePlayer>();
			// The offline car gets a single trail object.
			player.playerTrails = new[] { TrailObject("Trail", "Trail") };
			GameObject score = Make("Score", null, null, typeof(Text), typeof(Animation), typeof(OfflineScoreManager));
			player.playerScoreMgr = score.GetComponent<OfflineScoreManager>();
			player.scoreAnim = score.GetComponent<Animation>();
			// Unlike the online car, these control objects are active and have no parent.
			player.leftButtonGO = Make("LeftButton", null, null);
			player.rightButtonGO = Make("RightButton", null, null);
			player.controllerGO = Make("Controller", null, null);
			// Bots 2 through 15 are made, each linked to its own trail tagged BotTrailN.
			for (int n = 2; n <= 15; n++) Bot(n, TrailObject("BotTrail" + n, "BotTrail" + n));
			Add<BotManager>("BotManager");
			// The offline scene reuses the same pickups and FasterLoadScript as the online scene.
			Spawners();
		});
	}

	static GameObject Bot(int n, GameObject trail)
	{
		// The script type is chosen by name. Bot 2 uses PlayerAIWanderer; for example, bot 5 uses
		// PlayerAIWanderer5, and its trail field is bot5Trail.
		Type script = game.GetType(n == 2 ? "PlayerAIWanderer" : "PlayerAIWanderer" + n);
		GameObject bot = Make("bot" + n, "PlayerControl", null, typeof(RacecarTrail), typeof(CustomizeTrail), typeof(Rigidbody2D), typeof(PolygonCollider2D), script);
		// The trail field is set before LinkAll runs, so it is not replaced by a placeholder.
		script.GetField("bot" + n + "Trail").SetValue(bot.GetComponent(script), trail);
		return bot;
	}

	// Scene 4: the 1v1 waiting room.
	static void WaitingRoom()
	{
		Scene(() =>
		{
			Make("WaitingRoom", null, null, typeof(Text), typeof(AudioSource), typeof(OnevsOneWaitingRoom));
			Make("WaitingText", null, null, typeof(Text), typeof(oneVsOneWaitingText));
		});
	}

	// Scene 5: the 1v1 game.
	static void OneVsOne()
	{
		Scene(() =>
		{
			OnevsOneNetworkManager manager = Add<OnevsOneNetworkManager>("OnevsOneNetworkManager");
			// The manager gets the PlayerCar and Trail prefabs registered above, looked up by
			// name.
			manager.playerPrefab = (GameObject)Resources.Load("PlayerCar");
			manager.trailPrefab = (GameObject)Resources.Load("Trail");
			Add<Animation>("MaxSpeedText", "MaxSpeedText");
		});
	}
}
