using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test a fresh launch: the engine reset, its own PlayerPrefs file and the game's
/// static fields back to their launch values; played with the commands that example/ reads.</summary>
public abstract class Launch : IDisposable
{
	static readonly Dictionary<FieldInfo, object> statics = typeof(Global).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters && !(t.Namespace ?? "").StartsWith("UnityEngine"))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	readonly string prefs = Path.GetTempFileName();

	/// <summary>A launch; a second call is a later launch with the same PlayerPrefs.</summary>
	protected void Start(bool editor = false)
	{
		foreach (KeyValuePair<FieldInfo, object> field in statics) field.Key.SetValue(null, field.Value);
		Engine.Reset();
		UnityEngine.Random.seed = 1;
		Application.isEditor = editor;
		Engine.PlayerPrefsFile = prefs;
		Scenes.Register();
		Engine.Load("loader");
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	/// <summary>Launched and waited until the menu shows.</summary>
	protected void Menu(bool editor = false)
	{
		Start(editor);
		Do("wait 2");
	}

	/// <summary>A run started from the menu.</summary>
	protected void Play(bool editor = false)
	{
		Menu(editor);
		Do("tap PlayButton");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Equal(0, Engine.Exceptions);
	}
}
