// FarmHost: starts the farm scene (or the scene named by the first argument) and reads commands, one a line.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.WriteLine("FarmHost: PlayerPrefs in " + UnityEngine.PlayerPrefs.FilePath + "; type help for the commands");
		var host = new Host(args.Length > 0 ? args[0] : "farm");
		string line;
		// ReadLine gives null at the end of input, and that ends the host.
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				// A false from Run also ends the host.
				if (!host.Run(line)) break;
			}
			catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				// a misspelled key, a missing argument or a word where a number goes
				Console.WriteLine("cannot read \"" + line + "\": " + e.Message);
			}
		}
	}
}
