using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Starts the game through the host's command runner, each run on its own PlayerPrefs file.
	public static class Play
	{
		public static Runner Boot(out string screen, string prefs = null)
		{
			Runner runner = new Runner();
			screen = runner.Boot(prefs ?? NewPrefs());
			return runner;
		}

		public static Runner Boot()
		{
			string screen;
			return Boot(out screen);
		}

		public static string NewPrefs()
		{
			return Path.Combine(Path.GetTempPath(), "prefs-" + Path.GetRandomFileName() + ".txt");
		}

		// A PlayerPrefs file that already holds these whole-number values, as an earlier launch left it.
		public static string PrefsWith(params object[] keysAndValues)
		{
			string path = NewPrefs();
			UnityEngine.PlayerPrefs.UseFile(path);
			for (int i = 0; i < keysAndValues.Length; i += 2)
				UnityEngine.PlayerPrefs.SetInt((string)keysAndValues[i], (int)keysAndValues[i + 1]);
			return path;
		}

		// From the main menu into a classic round.
		public static string StartRound(this Runner runner)
		{
			return runner.Do("tap Enter", "tap 5_Play");
		}

		// A swipe straight up the lane that lands in the near middle hole.
		public const string Throw = "swipe 0.5 0.1 0.5 0.5";
		public const string ShortThrow = "swipe 0.5 0.1 0.5 0.2";

		// Plays each command in turn and gives what the screen shows after the last.
		public static string Do(this Runner runner, params string[] commands)
		{
			string shown = string.Empty;
			foreach (string command in commands)
				shown = runner.Execute(command);
			return shown;
		}
	}
}
