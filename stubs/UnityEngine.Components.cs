// Stand-in for the Unity engine (not Unity's code): the engine components, art assets, UI, scene
// manager, ad service and games service (sign-in and leaderboard) that the game's scripts use. No
// rendering: each keeps the state the scripts set, so that it can be read.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class Animation : Behaviour
	{
		public string lastPlayed;
		public int playCount;
		public bool Play() { return Play("default"); }
		public bool Play(string animation) { lastPlayed = animation; playCount++; return true; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public bool mute;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public int playCount;
		public void Play() { isPlaying = true; playCount++; }
	}

	public class Rigidbody2D : Component
	{
		internal Vector2? target;
		public Vector2 velocity;
		/// <summary>Setting it moves the body at once, in place of a move still pending.</summary>
		public Vector2 position { get { return transform.position; } set { transform.position = value; target = null; } }
		public float rotation { get { return transform.rotation.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0, 0, value); } }
		/// <summary>Takes effect at the next physics tick.</summary>
		public void MovePosition(Vector2 p) { target = p; }
	}

	public class Collider2D : Behaviour { }

	public class PolygonCollider2D : Collider2D
	{
		readonly List<Vector2[]> paths = new List<Vector2[]> { new Vector2[0] };
		public Vector2[] GetPath(int index) { return paths[index]; }
		public void SetPath(int index, Vector2[] points) { paths[index] = points ?? new Vector2[0]; }
	}

	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser = new SocialPlatforms.LocalUser();
		internal static Dictionary<string, long> boards = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
			Engine.Print("Leaderboard " + board + ": reported " + score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> b in boards) Engine.Print("Leaderboard " + b.Key + " shown: best " + b.Value);
		}

		public static SocialPlatforms.ILeaderboard CreateLeaderboard() { return new SocialPlatforms.Leaderboard(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ILeaderboard
	{
		string id { get; set; }
	}

	class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) { authenticated = true; Engine.Print("Games service: signed in"); callback(true); }
	}

	class Leaderboard : ILeaderboard
	{
		public string id { get; set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize = 14;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class InputField : Behaviour
	{
		string value = "";
		public int characterLimit;
		/// <summary>Like a typed entry, cut to characterLimit when one is set.</summary>
		public string text
		{
			get { return value; }
			set { this.value = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>The ad service stand-in: it only prints that an ad was shown.</summary>
	public static class Advertisement
	{
		public static void Show() { Engine.Print("Ad shown"); }
	}
}

// The scripts only import these; C# needs a type for a namespace to exist.
namespace UnityEngine.EventSystems { class Imported { } }
namespace GooglePlayGames { class Imported { } }
namespace GooglePlayGames.BasicApi { class Imported { } }
