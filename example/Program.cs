// The start: dotnet run --project example -- PREFS_FILE < ACTIONS
// Builds the scene, loads the PlayerPrefs file if it exists, runs frames of 1/30 s until the connection
// check has answered (3 s at most), then does each line of standard input as the user would; at the
// end it writes the PlayerPrefs file back.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.LoadPrefs(args.Length > 0 ? args[0] : "prefs.txt");
		Scene.Build();
		Host.Frame();
		Scene.Connect();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string shown = Scene.Do(line.Trim());
			if (shown != null) Console.WriteLine(shown);
		}
		PlayerPrefs.Save();
	}
}
