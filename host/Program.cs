// The start: boots the game and reads a user's commands from standard input, one a line.
using System;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = "PlayerPrefs.txt";
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--prefs")
					prefs = args[i + 1];
			Runner runner = new Runner();
			Console.Write(runner.Boot(prefs));
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string shown = runner.Execute(line);
				if (shown != string.Empty)
					Console.Write("> " + line.Trim() + "\n" + shown);
			}
			return 0;
		}
	}
}
