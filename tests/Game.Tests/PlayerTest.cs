using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays through the console player, with saves kept in a temporary folder.
/// </summary>
public abstract class PlayerTest : IDisposable
{
	protected readonly string saveHome = Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ().ToString ("N"));
	protected ConsolePlayer player;

	protected PlayerTest()
	{
		Environment.SetEnvironmentVariable ("XDG_CONFIG_HOME", saveHome);
		player = new ConsolePlayer ();
	}

	protected string Do(params string[] commands)
	{
		string screen = null;
		foreach (string command in commands)
			screen = player.Do (command);
		return screen;
	}

	// From the title with no save: New Game, then the whole opening.
	protected string NewGame()
	{
		return Do ("click New Game", "wait 15");
	}

	protected string SaveFile
	{
		get { return Path.Combine (saveHome, Data.data.gameDir, Data.data.saveDir, "Save.sav"); }
	}

	public void Dispose()
	{
		Host.Reset ();
		Directory.Delete (saveHome, true);
	}
}
