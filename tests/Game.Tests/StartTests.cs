/*
 * Covers the title, opening, system menu, saving and loading, menu keys and music, all through the
 * console player. Each test starts at boot, and its save lives in its own temporary folder, so no
 * save exists at first.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class StartTests : PlayerTest
{
	[Fact]
	public void BootShowsTheTitleWithContinueDisabledWithoutASave()
	{
		// Before any command, the title plays its music with New Game highlighted. Continue is
		// disabled because the folder holds no save.
		string screen = player.Screen ();
		Assert.StartsWith ("== Title ==  music: title", screen);
		Assert.Contains ("> New Game\n  Continue (disabled)\n  Quit\n", screen);
	}

	[Fact]
	public void NewGameTypesOutTheOpeningThenStartsAFreshRegistryInMain()
	{
		// Confirm runs the highlighted New Game. The opening then types out, so after a second the
		// screen is longer but not yet finished.
		string first = Do ("confirm");
		Assert.StartsWith ("== Opening ==  music: opening", first);
		string later = Do ("wait 1");
		Assert.True (later.Length > first.Length);
		Assert.DoesNotContain ("mind what your potions do", later);

		// Fifteen more seconds reach Main with a fresh registry.
		string main = Do ("wait 15");
		Assert.StartsWith ("== Main ==  music: main", main);
		Assert.Contains ("> City\n", main);
		Assert.Contains ("Calendar: Year: " + GameC.gc.registry.year, main);
		Assert.Equal (2000, GameC.gc.registry.money);
		Assert.Equal (2, GameC.gc.registry.history.Count);
	}

	[Fact]
	public void SystemSavesClosesAndReturnsToTheTitle()
	{
		NewGame ();
		GameC.gc.registry.money = 1234;
		string menu = Do ("click System");
		// The System option is disabled while its own menu is open. Confirm runs Save, writes the
		// file and closes the menu.
		Assert.Contains ("  System (disabled)\n", menu);
		Assert.Contains ("> Save\n", menu);
		string saved = Do ("confirm");
		Assert.True (System.IO.File.Exists (SaveFile));
		Assert.DoesNotContain ("Save", saved);
		Assert.Contains ("  System\n", saved);

		// Back closes the menu without going to the title.
		Assert.DoesNotContain ("To Title", Do ("click System", "click Back"));
		Assert.StartsWith ("== Title ==", Do ("click System", "click To Title"));
	}

	[Fact]
	public void ContinueLoadsTheSaveIntoMain()
	{
		NewGame ();
		GameC.gc.registry.money = 1234;
		string title = Do ("click System", "click Save", "click System", "click To Title");
		// Once a save exists, the title highlights Continue.
		Assert.Contains ("  New Game\n> Continue\n", title);
		GameC.gc.registry.money = 0;

		Assert.StartsWith ("== Main ==", Do ("confirm"));
		Assert.Equal (1234, GameC.gc.registry.money);

		// A save that holds any type besides the registry's is refused.
		using (FileStream file = File.Create (SaveFile))
			new BinaryFormatter ().Serialize (file, new Dictionary<string, string> ());
		// A save holding a Dictionary makes Continue throw SerializationException.
		Assert.Throws<SerializationException> (() => Do ("click System", "click To Title", "click Continue"));
	}

	[Fact]
	public void NewGameWithASaveAsksFirst()
	{
		NewGame ();
		Do ("click System", "click Save", "click System", "click To Title");
		GameC.gc.registry.money = 5;

		// With a save on disk, New Game asks first. No keeps the current registry, and Yes starts
		// a fresh one with 2000.
		string asked = Do ("click New Game");
		Assert.Contains ("> Yes\n  No\n", asked);
		string closed = Do ("click No");
		Assert.DoesNotContain ("Yes", closed);
		Assert.StartsWith ("== Title ==", closed);
		Assert.Equal (5, GameC.gc.registry.money);

		Assert.StartsWith ("== Opening ==", Do ("click New Game", "click Yes"));
		Assert.Equal (2000, GameC.gc.registry.money);
	}

	[Fact]
	public void KeyboardWrapsAndSkipsDisabledOptionsAndAClickRunsItsOption()
	{
		// Down from New Game passes over the disabled Continue to Quit. From there, down wraps to
		// New Game and up wraps back to Quit.
		Assert.Contains ("  Continue (disabled)\n> Quit\n", Do ("down"));
		Assert.Contains ("> New Game\n", Do ("down"));
		Assert.Contains ("> Quit\n", Do ("up"));
		Assert.Contains ("> New Game\n", Do ("up"));

		// Quit only sets Host.quitCalled, so the test process goes on.
		Do ("click Quit");
		Assert.True (Host.quitCalled);
	}

	[Fact]
	public void MusicFadesToItsGoalAndSwitchesClips()
	{
		AudioSource source = BGManager.bgm.GetComponent<AudioSource> ();
		// Half a second into the one-second fade, the volume lies between 0.3 and 0.9. After it
		// ends, the volume equals the goal of 0.2 exactly.
		BGManager.bgm.StartFade (0.2f, 1.0f);
		Do ("wait 0.5");
		Assert.InRange (source.volume, 0.3f, 0.9f);
		Do ("wait 1");
		Assert.Equal (0.2f, source.volume);

		AudioClip title = source.clip;
		// Confirm leaves the title for the opening, which swaps in the "opening" clip and plays
		// it.
		Do ("confirm");
		Assert.NotEqual (title, source.clip);
		Assert.Equal ("opening", source.clip.name);
		Assert.True (source.isPlaying);
	}
}
