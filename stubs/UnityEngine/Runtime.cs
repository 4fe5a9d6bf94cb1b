// Engine stand-in: time, input, screen, application, PlayerPrefs and the log. The host feeds the input
// and steps the time; PlayerPrefs are kept in a text file, written on each Set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		static int sFrame;
		public static float time { get { return sFrame * Engine.FixedStep; } }
		/// <summary>
		/// Always the fixed step in this stub, unlike Unity, where deltaTime is the measured length
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FixedStep; } }
		internal static void Advance() { sFrame++; }
		internal static void Reset() { sFrame = 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here, unlike Unity, which reports the real display size.
		/// </summary>
		public static int width { get { return 852; } }
		public static int height { get { return 480; } }
	}

	public enum KeyCode { Escape, R }

	// What the host feeds takes effect for the next frame.
	public static class Input
	{
		static bool sMouse, sMouseLast;
		static Vector3 sMousePosition;
		static HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return sMousePosition; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && sMouse && !sMouseLast; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !sMouse && sMouseLast; }
		public static bool GetKeyDown(KeyCode key) { return sKeysDown.Contains(key); }

		public static void SetMouse(bool pressed, Vector3 position)
		{
			sMouse = pressed;
			sMousePosition = position;
		}
		public static void PressKey(KeyCode key) { sKeysDown.Add(key); }
		internal static void EndFrame()
		{
			sMouseLast = sMouse;
			sKeysDown.Clear();
		}
		internal static void Reset()
		{
			sMouse = sMouseLast = false;
			sMousePosition = Vector3.zero;
			sKeysDown.Clear();
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		// Addresses asked for; nothing is opened.
		public static List<string> OpenedURLs = new List<string>();
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		/// <summary>
		/// Only records the address, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static string sPath = "PlayerPrefs.txt";
		static Dictionary<string, string> sValues;

		// Points the store at a file and reads it.
		public static void UseFile(string path)
		{
			sPath = path;
			sValues = null;
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (sValues == null)
				{
					sValues = new Dictionary<string, string>();
					if (File.Exists(sPath))
						foreach (string line in File.ReadAllLines(sPath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								sValues[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return sValues;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Writes the whole file on every Set, unlike Unity, which writes PlayerPrefs to disk
			// only on Save or on quit.
			Save();
		}
		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
			File.WriteAllLines(sPath, lines);
		}

		// Each value is kept with its type; reading it as another type gives the default.
		static string Get(string key, char type)
		{
			string v;
			return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null;
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s" + value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string v = Get(key, 's');
			return v ?? defaultValue;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
