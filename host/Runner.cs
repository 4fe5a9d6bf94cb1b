// The start's command runner: boots the game, plays a user's commands (taps, the back key, swipes,
// taps on holes, keys, waiting, going to the background) and tells what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Drives the engine frame by frame from text commands and prints the state after each one; one
	/// runner keeps its print counters across commands.
	/// </summary>
	public class Runner
	{
		/// <summary>
		/// These count how many entries of each log are already printed, so each print adds only
		/// what is new.
		/// </summary>
		int mRequestsShown;
		int mSoundsShown;
		int mUrlsShown;
		int mScoresShown;

		// Boots a new run on its own PlayerPrefs file: the Loading level, its sign-in, then GamePlay.
		// The build type is set as the scene sets it, before the GamePlay level wakes.
		public string Boot(string prefsFile, eEXTERNAL_Build_Type buildType = eEXTERNAL_Build_Type.Free)
		{
			// The build type goes in between loading "Loading" and running frames, before GamePlay
			// loads and wakes.
			Start(prefsFile);
			ExternalInterfaceHandler.Instance.BuildType = buildType;
			Run(4f);
			return Print();
		}

		public void Start(string prefsFile)
		{
			// Invariant culture keeps number parsing and printing the same on every machine, for
			// example 0.5 and never 0,5.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Engine.Reset();
			PlayerPrefs.UseFile(prefsFile);
			// Clearing the scores shrinks that list, and Since then resets its counter to zero.
			CashPlayService.SubmittedScores.Clear();
			Levels.Register();
			Engine.LoadLevelNow("Loading");
		}

		public void Run(float seconds)
		{
			// Rounds to whole fixed steps; a step of 0.02 would make one second 50 frames.
			int frames = (int)Math.Round(seconds / Engine.FixedStep);
			for (int i = 0; i < frames; i++)
				Engine.Frame();
		}

		// Plays one command, lets about a second pass and tells what the screen shows.
		public string Execute(string line)
		{
			// Anything after '#' is a comment; a line that is blank or only a comment prints
			// nothing.
			int hash = line.IndexOf('#');
			if (hash >= 0)
				line = line.Substring(0, hash);
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return string.Empty;
			// The default wait is one second of frames after the command.
			string arg = words.Length > 1 ? words[1] : string.Empty;
			string problem = null;
			float wait = 1f;
			switch (words[0])
			{
				case "tap":
					// Tap converts the button's screen-fraction position to pixels: a button at
					// 0.5, 0.5 on an 800 by 600 screen is touched at 400, 300.
					GUITexture button = FindButton(arg);
					if (button == null)
						problem = "no visible button " + arg;
					else
						Touch(new Vector3(button.transform.position.x * Screen.width, button.transform.position.y * Screen.height, 0f));
					break;
				case "back":
					// The key is pressed and one frame runs so the game sees it before the wait.
					Input.PressKey(KeyCode.Escape);
					Engine.Frame();
					break;
				case "swipe":
					// Swipe takes exactly four numbers, in screen fractions.
					float[] v = Numbers(words, 4);
					if (v == null)
						problem = "usage: swipe X1 Y1 X2 Y2";
					else
						Swipe(v[0], v[1], v[2], v[3]);
					break;
				case "hole":
					// A hole is touched at the pixel where the user camera projects its centre.
					GameObject hole = FindHole(arg);
					if (hole == null)
						problem = "no hole " + arg;
					else
						Touch(InputManager.instance._UserCamera.WorldToScreenPoint(hole.transform.position));
					break;
				case "key":
					KeyCode key;
					// Key names are parsed ignoring case, so "escape" works like "Escape".
					if (!Enum.TryParse(arg, true, out key))
						problem = "no key " + arg;
					else
					{
						Input.PressKey(key);
						Engine.Frame();
					}
					break;
				case "wait":
					float[] s = Numbers(words, 1);
					if (s == null)
						problem = "usage: wait S";
					else
						wait = s[0];
					break;
				case "pause":
				case "resume":
					// Both words go through one case, with true for pause and false for resume.
					Engine.SendApplicationPause(words[0] == "pause");
					break;
				default:
					problem = "unknown command " + words[0];
					break;
			}
			// A failed command runs no frames and prints only its problem.
			if (problem != null)
				return problem + "\n";
			Run(wait);
			return Print();
		}

		/// <summary>
		/// Returns null unless the count matches exactly and every word parses.
		/// </summary>
		static float[] Numbers(string[] words, int count)
		{
			if (words.Length != count + 1)
				return null;
			float[] values = new float[count];
			for (int i = 0; i < count; i++)
				if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
					return null;
			return values;
		}

		// A finger down for one frame, then up.
		static void Touch(Vector3 pixels)
		{
			// Two frames: one with the finger down, one with it up, at the same point.
			Input.SetMouse(true, pixels);
			Engine.Frame();
			Input.SetMouse(false, pixels);
			Engine.Frame();
		}

		static void Swipe(float x1, float y1, float x2, float y2)
		{
			// Seven down samples at t = 0, 1/6 through 1, each with a frame, then a release at the
			// end point.
			const int steps = 6;
			for (int i = 0; i <= steps; i++)
			{
				float t = (float)i / steps;
				Input.SetMouse(true, new Vector3((x1 + (x2 - x1) * t) * Screen.width, (y1 + (y2 - y1) * t) * Screen.height, 0f));
				Engine.Frame();
			}
			Input.SetMouse(false, new Vector3(x2 * Screen.width, y2 * Screen.height, 0f));
			Engine.Frame();
		}

		static GUITexture FindButton(string name)
		{
			// Only buttons with a texture count as visible; the first match by name wins.
			foreach (GUIItemButton button in (GUIItemButton[])UnityEngine.Object.FindObjectsOfType(typeof(GUIItemButton)))
				if (button.name == name && button.guiTexture != null && button.guiTexture.texture != null)
					return button.guiTexture;
			return null;
		}

		static GameObject FindHole(string name)
		{
			// Only trigger spheres count, which keeps out the ball's own solid collider.
			foreach (SphereCollider c in (SphereCollider[])UnityEngine.Object.FindObjectsOfType(typeof(SphereCollider)))
				if (c.isTrigger && c.name == name)
					return c.gameObject;
			return null;
		}

		/// <summary>
		/// Strips the "(Clone)" suffix Unity adds to instantiated copies.
		/// </summary>
		static string Bare(string name) { return name.Replace("(Clone)", string.Empty); }

		// The screens up with their visible buttons and texts, the texts of the round, and what the game
		// asked of the platform, played and opened since the last print.
		public string Print()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GUIItemsManager screen in (GUIItemsManager[])UnityEngine.Object.FindObjectsOfType(typeof(GUIItemsManager)))
			{
				// Screens with no active items or images are skipped, so the empty screens never
				// print.
				if (screen.GetComponentsInChildren<GUIItem>(false).Length == 0 && screen.GetComponentsInChildren<GUITexture>(false).Length == 0)
					continue;
				sb.Append("[" + Bare(screen.name) + "]");
				List<string> items = new List<string>();
				// A button is listed only when its nearest screen is this one.
				foreach (GUIItemButton button in screen.GetComponentsInChildren<GUIItemButton>(false))
					if (button.GetComponentInParent<GUIItemsManager>() == screen && button.guiTexture.texture != null)
						items.Add(button.name + (button.IsDisabled ? " (disabled)" : string.Empty));
				sb.Append(" " + string.Join(" | ", items) + "\n");
				foreach (GUIText text in screen.GetComponentsInChildren<GUIText>(false))
					sb.Append("  " + text.name + ": " + text.text + "\n");
			}
			List<string> hud = new List<string>();
			// Texts with no screen above them are the round's texts.
			foreach (GUIText text in (GUIText[])UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
				if (text.GetComponentInParent<GUIItemsManager>() == null)
					hud.Add(Bare(text.name) + ": " + text.text);
			// Each combo's first child is named after "on".
			foreach (ComboObject combo in (ComboObject[])UnityEngine.Object.FindObjectsOfType(typeof(ComboObject)))
				hud.Add("Reward: " + Bare(combo.name) + " on " + combo.transform.GetChild(0).name);
			if (hud.Count > 0)
				sb.Append("[round] " + string.Join(" | ", hud) + "\n");
			sb.Append(Since("platform", ExternalInterfaceHandler.Instance.Requests, ref mRequestsShown));
			sb.Append(Since("sounds", AudioSource.PlayLog, ref mSoundsShown));
			sb.Append(Since("opened", Application.OpenedURLs, ref mUrlsShown));
			// Scores are turned to text so they can share the common print helper.
			List<string> scores = CashPlayService.SubmittedScores.ConvertAll(s => s.ToString());
			sb.Append(Since("cash play service received", scores, ref mScoresShown));
			foreach (string error in Engine.Errors)
				sb.Append("error: " + error.Split('\n')[0] + "\n");
			// Errors are printed once, first line only, then cleared.
			Engine.Errors.Clear();
			return sb.ToString();
		}

		static string Since(string label, List<string> list, ref int shown)
		{
			// A list shorter than the count was cleared; printing starts again from its first
			// entry.
			if (shown > list.Count)
				shown = 0;
			if (list.Count == shown)
				return string.Empty;
			// Prints from the last count to the end; with 2 shown and 5 entries, entries 2 to 4
			// are printed and the count becomes 5.
			string line = label + ": " + string.Join(", ", list.GetRange(shown, list.Count - shown)) + "\n";
			shown = list.Count;
			return line;
		}
	}
}
