using System;
using System.Collections.Generic;
using System.Globalization;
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
	protected StringWriter log;

	/// <summary>A launch; a second call is a later launch with the same PlayerPrefs.</summary>
	protected void Start(bool editor = false)
	{
		foreach (KeyValuePair<FieldInfo, object> field in statics) field.Key.SetValue(null, field.Value);
		Console.SetOut(log = new StringWriter());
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

	/// <summary>A run started from the menu, once the runner can jump.</summary>
	protected void Play(bool editor = false)
	{
		Menu(editor);
		Do("tap PlayButton", "wait 0.2");
	}

	/// <summary>An instance of a spawn sequence's object, or a zombie's limb, placed ahead of the runner.</summary>
	protected static Transform Spawn(string sequence, float ahead, float y = 0)
	{
		Transform zombie = Camera.main.GetComponent<SceneSpawn>().sequence[0].spawnRandomObject[0];
		Transform prefab = sequence == "Head" ? zombie.GetComponent<SceneTouchZombieKill>().head
			: Camera.main.GetComponent<SceneSpawn>().sequence.First(s => s.name == sequence).spawnRandomObject[0];
		return PathologicalGames.PoolManager.Pools["Elements"].Spawn(prefab, new Vector3(Global.dasher.transform.position.x + ahead, y, 0), Quaternion.identity);
	}

	protected void SwipeUp() { Do("touch 640 200", "touch 640 400"); }
	protected void SwipeDown() { Do("touch 640 400", "touch 640 200"); }

	/// <summary>A device whose locale writes decimals with a comma, until the test ends.</summary>
	protected static void CommaDecimals()
	{
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		CultureInfo.CurrentCulture = comma;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static float X(string name) { return Find(name).transform.position.x; }
	protected static float Y(string name) { return Find(name).transform.position.y; }
	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

	public void Dispose()
	{
		File.Delete(prefs);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal(0, Engine.Exceptions);
	}
}
