using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the start does: its layouts, its typed commands.</summary>
static class Play
{
	/// <summary>A fresh start at scene 0, with the scripts' static state as on a first launch.</summary>
	public static void Start(string prefsFile = null, params string[] lines)
	{
		foreach (Type t in typeof(MainMenuScript).Assembly.GetTypes().Where(t => !t.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute))))
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		Engine.Output = line => { };
		Program.Start(prefsFile);
		Run(lines);
	}

	/// <summary>Boots and waits until the menu is connected.</summary>
	public static void Menu(params string[] lines)
	{
		Start(null, "wait 4");
		Run(lines);
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Commands.Run(line);
	}

	public static T Find<T>() where T : Component { return (T)Commands.Find(typeof(T).Name); }
	public static GameObject Object(string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
	public static string Text(string name) { return Object(name).GetComponent<Text>().text; }
	public static bool Printed(string line) { return Engine.Printed.Contains(line); }
	public static int Count(string line) { return Engine.Printed.Count(l => l == line); }
	public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o); }
	public static string TempFile() { string path = Path.GetTempFileName(); File.Delete(path); return path; }

	/// <summary>Where a rigidbody goes in one physics tick.</summary>
	public static Vector2 Step(Rigidbody2D body) { return Step(new[] { body })[0]; }

	/// <summary>Where each rigidbody goes in one physics tick.</summary>
	public static Vector2[] Step(Rigidbody2D[] bodies)
	{
		Vector2[] before = bodies.Select(b => b.position).ToArray();
		Engine.Step();
		return bodies.Select((b, i) => b.position - before[i]).ToArray();
	}
}
