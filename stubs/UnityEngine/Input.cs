// Stand-in for Unity's Input (one finger and the keyboard, fed by the host through Engine) and
// PlayerPrefs (kept in a plain text file that the host names).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Return = 13, Space = 32, C = 99, S = 115, W = 119 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static Touch? finger;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static int touchCount { get { return finger == null ? 0 : 1; } }
		/// <summary>
		/// The index is ignored and the one finger is returned. Unity throws for an index that is
		/// not below touchCount.
		/// </summary>
		public static Touch GetTouch(int index) { return finger.Value; }
		public static Touch[] touches { get { return finger == null ? new Touch[0] : new[] { finger.Value }; } }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		internal static void Load()
		{
			values.Clear();
			// Load first drops all values, so with no file named each Engine.Reset loses them.
			// Unity keeps prefs across launches.
			if (file == null || !File.Exists(file)) return;
			foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(l => l.Length == 3))
				values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int\t" : "float\t")
					+ ((System.IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
	}
}
