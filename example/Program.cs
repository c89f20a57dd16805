// The start: a short program that does Unity's part for the game's scripts. It registers the scene
// layouts and prefabs, loads scene 0, and runs the typed commands that the README lists, one a
// line, from standard input, printing what the engine would show or do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// The preferences file comes from PLAYERPREFS_FILE when it is set, and otherwise from
		// playerprefs.txt.
		Start(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt");
		// Commands are read until input ends or a line reads quit.
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Commands.Run(line);
	}

	/// <summary>A fresh engine with the game's layouts, at scene 0.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset(prefsPath);
		Layout.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		// One frame is stepped so the requested load of scene 0 happens and its layout is built.
		Engine.Step();
	}
}

public static class Commands
{
	static readonly Assembly game = typeof(MainMenuScript).Assembly;
	/// <summary>
	/// The invariant culture means 1.5 parses the same way whatever the system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped.
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		// The rest of the line keeps its inner spaces. For example, call UIController.SetName p1
		// two gives the argument "p1 two".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			switch (words[0])
			{
				case "wait": Engine.Run(Number(words[1])); break;
				case "call": Call(words[1], words.Length > 2 ? rest.Substring(words[1].Length).Trim() : null); break;
				case "hit": Hit(words[1], words[2]); break;
				case "swipe": Engine.Swipe(new Vector2(Number(words[1]), Number(words[2])), new Vector2(Number(words[3]), Number(words[4]))); break;
				case "peer": Peer(words); break;
				case "add": Add(words[1]); break;
				case "show": Show(); break;
				default: Engine.Print("unknown command: " + words[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			Engine.Print("usage: see README (" + line.Trim() + ")");
		}
	}

	/// <summary>The first active object with script T (enabled, when T can be disabled).</summary>
	public static Component Find(string type)
	{
		// The name is looked up among the game's scripts first, then among the engine's own types
		// such as Text. A component that cannot be disabled counts as enabled.
		Type t = game.GetType(type) ?? typeof(Engine).Assembly.GetType(type);
		if (t == null) return null;
		return Engine.Live().Select(g => g.GetComponent(t))
			.FirstOrDefault(c => c != null && (!(c is Behaviour) || ((Behaviour)c).enabled));
	}

	static void Call(string target, string arg)
	{
		string[] parts = target.Split('.');
		Component script = Find(parts[0]);
		if (script == null) { Engine.Print("no active " + parts[0]); return; }
		// Only public methods are matched. The first method with the right name and with one
		// parameter, or none when no argument was given, is chosen.
		MethodInfo method = script.GetType().GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
		if (method == null) { Engine.Print("no method " + target); return; }
		if (arg == null) { Engine.Call(script, parts[1]); return; }
		InputField field = script.GetComponent<InputField>();
		// When the script's object has an InputField, the argument is written into it and read
		// back, so the method gets the text as the field holds it.
		if (field != null) { field.text = arg; arg = field.text; }
		Type p = method.GetParameters()[0].ParameterType;
		// A non-string parameter is converted. For example, 0.5 becomes 0.5f for a float
		// parameter, and unparsable text raises FormatException, which Run reports.
		Engine.Call(script, parts[1], p == typeof(string) ? arg : Convert.ChangeType(arg, p, CultureInfo.InvariantCulture));
	}

	static void Hit(string type, string what)
	{
		Component script = Find(type);
		if (script == null) { Engine.Print("no active " + type); return; }
		GameObject[] matches = Engine.Live().Where(g => g != script.gameObject && (g.name == what || g.tag == what)).ToArray();
		// The other object is chosen by preference: first a match whose collider is on or absent,
		// then any match, and otherwise a new blank object tagged with the given word.
		GameObject other = matches.FirstOrDefault(g => g.GetComponent<Collider2D>() == null || g.GetComponent<Collider2D>().enabled)
			?? matches.FirstOrDefault() ?? Layout.Make("Blank", what, null);
		if (!Engine.Trigger(script.gameObject, other)) Engine.Print("no contact: a collider of " + script.name + " or " + other.name + " is off");
	}

	static void Peer(string[] w)
	{
		switch (w[1])
		{
			case "host": PhotonPeers.Host(w[2]); break;
			case "join": PhotonPeers.Join(w[2]); break;
			case "leave": PhotonPeers.Leave(w[2]); break;
			case "score": PhotonPeers.Score(w[2], int.Parse(w[3])); break;
			case "car": PhotonPeers.Car(w[2]); break;
			case "move": PhotonPeers.Move(w[2], Number(w[3]), Number(w[4])); break;
			case "rpc":
				int number;
				// The optional argument is passed as an int when it parses as one. For example,
				// peer rpc p1 Die 3 passes 3; any other text is passed as a string.
				PhotonPeers.Rpc(w[2], w[3], w.Length < 5 ? new object[0] : new object[] { int.TryParse(w[4], out number) ? (object)number : w[4] });
				break;
			case "own": PhotonPeers.Own(w[2]); break;
			case "ping": PhotonNetwork.ping = int.Parse(w[2]); break;
			default: Engine.Print("unknown peer command: " + w[1]); break;
		}
	}

	static void Add(string type)
	{
		Type t = game.GetType(type);
		if (t == null) { Engine.Print("no script " + type); return; }
		// The object is built inside Engine.Build, which holds back Awake until LinkNew has filled
		// its empty fields.
		Engine.Build(() => Layout.LinkNew(Layout.Make(type, null, null, t)));
	}

	static void Show()
	{
		Engine.Print("scene " + Engine.scene);
		// Only enabled texts that are not empty are printed, with line breaks shown as \n so each
		// text stays on one line.
		foreach (Text text in Engine.Live().SelectMany(g => g.GetComponents<Text>()).Where(t => t.enabled && t.text != ""))
			Engine.Print("  " + text.name + ": " + text.text.Replace("\n", "\\n"));
		// The renderer's and the speakers' plain stand-in: where bodies are, what is drawn, what plays.
		foreach (Component c in Engine.Live().SelectMany(g => g.GetComponents<Component>()))
		{
			if (c is Rigidbody2D) Engine.Print("  " + c.name + " at " + ((Rigidbody2D)c).position + " rotation " + ((Rigidbody2D)c).rotation.ToString("0"));
			Image image = c as Image;
			if (image != null && image.enabled && image.sprite != null) Engine.Print("  " + c.name + ": sprite " + image.sprite.name);
			SpriteRenderer sprite = c as SpriteRenderer;
			if (sprite != null && sprite.enabled) Engine.Print("  " + c.name + ": sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name));
			MeshFilter filter = c as MeshFilter;
			// A trail is listed only once its mesh has vertices.
			if (filter != null && filter.mesh != null && filter.mesh.vertices.Length > 0) Engine.Print("  " + c.name + ": trail of " + filter.mesh.vertices.Length + " vertices");
			AudioSource audio = c as AudioSource;
			if (audio != null && audio.enabled && audio.isPlaying && !audio.mute) Engine.Print("  " + c.name + " plays " + (audio.clip == null ? "its clip" : audio.clip.name));
		}
		Engine.Print("  prefs: " + string.Join(" ", Engine.Prefs()));
	}
}
