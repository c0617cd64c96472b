// Shared base of the tests: a fresh engine, scenes and host in Title, with prefs in a temporary file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected Host host;
	readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");

	protected GameTest()
	{
		Engine.Print = null;
		Engine.Reset();
		PlayerPrefs.path = prefs;
		Boot();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>Starts the game again from Title, as after a restart of the app: prefs stay. The
	/// device commands (os, screen) apply from the first frame.</summary>
	protected void Boot(params string[] device)
	{
		Engine.Reset();
		Scenes.Register();
		host = new Host();
		Do(device);
		host.Start();
	}

	protected void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			host.Do(line);
		}
	}

	protected static GameObject O(string name) => Engine.FindAny(name);
	protected static bool On(string name) => O(name).renderer.enabled;
	protected static int Count(string line) => Engine.Events.Count(e => e == line);
	protected static bool Heard(string sound) => Engine.Events.Contains("sound: " + sound);
	protected static LevelManager LM => LevelManager.instance;
	protected static GameManager GM => GameManager.instance;
	protected static GameObject Ship => O("spaceship");

	/// <summary>A "saveGame" pref: every level 1 to 30 with the given stars.</summary>
	protected static string Saved(int stars) => "0" + string.Concat(Enumerable.Repeat("|" + stars, 30));

	/// <summary>From Title to a level as a player goes: play, swipe to the box, tap its planet. Unless
	/// the test saved other progress, every level has a star and the tutorials are done.</summary>
	protected void Level(string planet = "planet2", int box = 1)
	{
		if (!PlayerPrefs.HasKey("saveGame"))
		{
			PlayerPrefs.SetString("saveGame", Saved(1));
		}
		if (!PlayerPrefs.HasKey("tutComplete"))
		{
			PlayerPrefs.SetInt("tutComplete", 6);
		}
		Do("wait 0.5", "tap play", "wait 0.5");
		for (int b = 1; b < box; b++)
		{
			Do("drag -100 0 levelSelectBG", "wait 1");
		}
		Do("wait 1", "tap " + planet, "wait 3");
		Assert.Equal("Level" + box + "_" + planet.Substring(6), Application.loadedLevelName);
	}

	/// <summary>A finger dragged from the ship by DX DY pixels and released.</summary>
	protected void Launch(string dxdy) => Do("drag " + dxdy + " spaceshipClick");
}
