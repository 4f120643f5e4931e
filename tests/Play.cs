/*
 * Drives the game from tests the way a player would. Start puts shared static state back, prepares
 * settings from an optional prefs file, sets the name and coins, and loads the menu scene. The
 * other helpers find live components, click, wait and open prefabs, each advancing frames through
 * Frames. Fight chains these: it sets the mode, starts a fight against one enemy, ends the battle
 * with a chosen winner, waits, and returns the results screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does and plays it: clicks, waiting, prefabs, fights.</summary>
static class Play
{
	public static void Start(string playerName = "Alice", int coins = 0, string prefsFile = null)
	{
		// These are static fields, so they keep their values from one test to the next; each start
		// resets them before the game ends and the menu loads.
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		UFE.gameMode = GameMode.VersusMode;
		GameConstants.isfirstTime = true;
		GameConstants.Totalwins = 0;
		GameConstants.MapLevelNo = 0;
		IAPGameConstants.noAdsPurchased = false;
		UFE.EndGame();
		GameSetup.Prepare(prefsFile);
		// A null name leaves whatever name the prepared prefs already hold.
		if (playerName != null) PlayerPrefs.SetString("playerName", playerName);
		GameConstants.updateCoins(coins);
		SceneManager.LoadScene(GameSetup.MenuScene);
		Frames.Run(0.1f);
	}

	/// <summary>
	/// FirstOrDefault returns null when no live object carries a T, so a missing screen shows up as
	/// null rather than as an exception.
	/// </summary>
	public static T Find<T>() where T : class { return Frames.Live().SelectMany(g => g.GetComponents<T>()).FirstOrDefault(); }
	/// <summary>
	/// Only root objects match, so a child object with the same name does not count as an open
	/// screen.
	/// </summary>
	public static GameObject Screen(string name) { return Frames.Live().FirstOrDefault(g => g.name == name && g.transform.parent == null); }
	/// <summary>
	/// The handler is called directly, and one frame is stepped so its effects show before the test
	/// reads them.
	/// </summary>
	public static void Click(Action button) { button(); Frames.Step(); }
	public static void Wait(float seconds) { Frames.Run(seconds); }

	public static T Open<T>(string path) where T : class
	{
		GameObject opened = GameSetup.Open(path);
		Frames.Step();
		return opened.GetComponent<T>();
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally block puts the console back even if the action throws, so later tests do not
		// write into this buffer.
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static VersusMenuListener Versus(GameMode mode, int level = 0)
	{
		UFE.gameMode = mode;
		GameConstants.MapLevelNo = level;
		return Open<VersusMenuListener>("SubMenus/VersusMenu");
	}

	public static void StartFight(int enemy)
	{
		UFEBridgeScript.instance.enemyIndex = enemy;
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.selectEnemy();
		Click(UFEBridgeScript.instance.fightMenuCalled);
	}

	/// <summary>A fight against that enemy, won by player 1 or 2 in that round, up to its results.</summary>
	public static DefaultVersusModeAfterBattleScreen Fight(GameMode mode, int enemy, int winner, int round = 1)
	{
		UFE.gameMode = mode;
		StartFight(enemy);
		// Ending the battle directly skips the fight itself; the three-second wait gives the
		// results screen time to appear before Find looks for it.
		UFE.EndBattle(winner, round);
		Wait(3);
		return Find<DefaultVersusModeAfterBattleScreen>();
	}
}
