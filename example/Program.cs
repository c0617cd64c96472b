// Starts the game as the phone would: prefs in a file, scenes registered, "Title" loaded once the
// device commands typed first (os, screen, tilt) are set; runs typed commands, one a line, from
// standard input until it ends (or the app is quit).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		string prefs = Environment.GetEnvironmentVariable("GAME_PREFS");
		if (string.IsNullOrEmpty(prefs))
		{
			prefs = Path.Combine(AppContext.BaseDirectory, "game.prefs");
		}
		PlayerPrefs.path = prefs;

		Scenes.Register();
		Host host = new Host();

		string line;
		while (!host.HasQuit && (line = Console.ReadLine()) != null)
		{
			host.Do(line);
		}
		host.Start();
	}
}
