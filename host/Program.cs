// The start: boots the game and reads a user's commands from standard input, one a line.
using System;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = "PlayerPrefs.txt";
			string build = "Free";
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--prefs")
					prefs = args[i + 1];
				else if (args[i] == "--build")
					build = args[i + 1];
			// Premium is the paid edition: it counts as ads removed, so only a test's own call sets it.
			if (!Enum.IsDefined(typeof(eEXTERNAL_Build_Type), build) || build == "Premium")
			{
				Console.Error.WriteLine("--build " + build + ": the start runs only Free, Custom or FreeWithAlphonso; Premium is the paid edition");
				return 2;
			}
			Runner runner = new Runner();
			Console.Write(runner.Boot(prefs, (eEXTERNAL_Build_Type)Enum.Parse(typeof(eEXTERNAL_Build_Type), build)));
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
