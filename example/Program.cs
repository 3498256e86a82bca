// The start: registers the scenes, loads "loader" and runs frames only when a typed command says so.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Set from the arguments, like the prefs file on the next line, before any scene is
		// registered or loaded.
		Application.isEditor = args.Contains("--editor");
		Engine.PlayerPrefsFile = "playerprefs.txt";
		Scenes.Register();
		Engine.Load("loader");
		string line;
		// Stops at end of input, where ReadLine gives null, or at a line that reads "quit" once
		// trimmed; no frame runs except those a command runs.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Execute(line);
	}

	/// <summary>Runs one command: wait, tap, touch, release, keydown, keyup, background, foreground or show.</summary>
	public static void Execute(string line)
	{
		// Empty entries are dropped, so extra spaces are fine; an empty line yields the command
		// "", which is reported as unknown.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault() ?? "";
		// The invariant culture makes "0.5" parse in any locale; touch below uses the current
		// culture instead.
		if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Engine.Run(seconds);
		else if (command == "tap" && words.Length == 2)
		{
			GameObject target = GameObject.Find(words[1]);
			if (target == null)
			{
				Console.WriteLine("no active object named " + words[1]);
				return;
			}
			// The world position goes through the main camera to screen pixels; the touch is held
			// for one frame, then released and followed by two frames.
			Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
			Engine.Touch(point.x, point.y);
			Engine.Frame();
			Engine.Release();
			Engine.Frame();
			Engine.Frame();
		}
		else if (command == "touch" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
		{
			Engine.Touch(x, y);
			Engine.Frame();
		}
		else if (command == "release" && words.Length == 1)
		{
			Engine.Release();
			Engine.Frame();
		}
		else if ((command == "keydown" || command == "keyup") && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key) && key != KeyCode.None)
		{
			// Reached only for a named KeyCode other than None: Enum.TryParse alone would also
			// accept a number such as "12345", which IsDefined refuses.
			if (command == "keydown") Engine.KeyDown(key);
			else Engine.KeyUp(key);
			Engine.Frame();
		}
		else if ((command == "background" || command == "foreground") && words.Length == 1)
			Engine.ApplicationPause(command == "background");
		else if (command == "show" && words.Length == 1)
			Show();
		else
			Console.WriteLine("unknown command: " + line);
	}

	/// <summary>One line per active object that shows or plays something.</summary>
	static void Show()
	{
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			TextMesh text = g.GetComponent<TextMesh>();
			Renderer renderer = g.GetComponent<Renderer>();
			Animation animation = g.GetComponent<Animation>();
			AudioSource audio = g.GetComponent<AudioSource>();
			ParticleSystem particles = g.GetComponent<ParticleSystem>();
			// A TextMesh counts even with empty text, so every active label is listed.
			string what = (text != null ? " text \"" + text.text + "\"" : "")
				+ (renderer != null && renderer.enabled ? " shown" : "")
				+ (animation != null && animation.isPlaying ? " animation " + animation.playing : "")
				+ (audio != null && audio.isPlaying ? " sound " + audio.clip.name : "")
				+ (particles != null && particles.isPlaying ? " particles" : "");
			if (what == "") continue;
			Vector3 p = g.transform.position;
			// Only the x of the world scale is printed, and only when it is off 1 by more than
			// 0.001: 1.1 gives "scale 1.10".
			float scale = g.transform.lossyScale.x;
			Console.WriteLine(g.name + " (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ")"
				+ (Math.Abs(scale - 1) > 0.001f ? " scale " + scale.ToString("0.00") : "") + what);
		}
	}
}
