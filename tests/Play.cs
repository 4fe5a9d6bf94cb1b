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
