/*
 * Checks the progress screens: the knockout ladder and its menu, the level map and paid unlocks,
 * the tournament draw, and level and country stars. Every test begins with Play.Start, because
 * these screens read static values and player prefs that earlier tests change. Each test sets
 * progress first, then opens a screen through its buttons and checks the labels, active objects
 * and stored values it shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Plugins.SmartLevelsMap.Scripts;
using Xunit;

// Jobs 8, 9 and 11: knockout ladder, map, tournament and level progress.
public class ProgressTests
{
	/// <summary>
	/// This needs the main menu to be live, as it is right after Play.Start.
	/// </summary>
	static SuddenDeathTournamentScript Ladder()
	{
		Play.Click(Play.Find<MainMenuListener>().GoToCareerModeScreen);
		return Play.Find<SuddenDeathTournamentScript>();
	}

	[Fact]
	public void LadderShowsTheRowsForTheMatchNumberAndOpensTheNextFight()
	{
		Play.Start();
		// With match number 5, rows 0 to 4 read "Completed", row 5 reads "Fight", and rows 6 and 7
		// read "Locked". The enemy index is expected to be 6, one past the match number.
		UFEGameConstants.setKnockoutMatchNumber(5);
		SuddenDeathTournamentScript ladder = Ladder();
		Assert.Equal(new[] { "Completed", "Completed", "Completed", "Completed", "Completed", "Fight", "Locked", "Locked" }, ladder.playerstatus.Select(s => s.text));
		Assert.True(ladder.Currents[5].enabled);
		Assert.True(ladder.LockedImages[6].enabled);
		Assert.False(ladder.LockedImages[4].enabled);
		Assert.Equal("Fighter 1", ladder.playerNames[0].text);
		Assert.Equal("8", ladder.playerRank[0].text);
		Assert.Equal(6, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal("Knockout all enemies.", ladder.message.text);
		Assert.Equal(GameMode.KnockoutMode, UFE.gameMode);
		// Next swaps the ladder for the versus menu instead of laying it on top.
		Play.Click(ladder.nextButtonClicked);
		Assert.NotNull(Play.Screen("VersusMenu"));
		Assert.Null(Play.Screen("SuddenDeathTournament"));
	}

	[Fact]
	public void LadderAfterTheLastMatchAsksToRestartAndBackGoesToTheMainMenu()
	{
		Play.Start();
		// Match 8 comes after all eight rows, so the ladder congratulates and Next asks to restart
		// instead of opening a fight.
		UFEGameConstants.setKnockoutMatchNumber(8);
		SuddenDeathTournamentScript ladder = Ladder();
		Assert.Equal("Congratulations!!!\n You knocked out all rivals.", ladder.message.text);
		Play.Click(ladder.nextButtonClicked);
		AlertDialogManager prompt = Play.Find<AlertDialogManager>();
		Assert.Equal("you knockout all enemies, want to play again?", prompt.descriptionLabel.text);
		// OK resets the match number to 0 and returns to the main menu. Opening the ladder again
		// and pressing Back must also land there.
		Play.Click(prompt.okButtonClicked);
		Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
		Assert.Null(Play.Screen("SuddenDeathTournament"));
		Assert.NotNull(Play.Screen("MainMenu"));
		Play.Click(Ladder().backButtonClicked);
		Assert.Null(Play.Screen("SuddenDeathTournament"));
		Assert.NotNull(Play.Screen("MainMenu"));
	}

	[Fact]
	public void KnockoutMenuOffersTheNextLevelOnlyAfterAWinBeforeTheLast()
	{
		Play.Start();
		// The winner name matches the player name set by Play.Start. Against enemy 4 that means
		// Next level is shown, against enemy 8 only Quit is shown, and a winner named after the
		// enemy shows no Next level.
		UFEBridgeScript.instance.winnerName = "Alice";
		UFEBridgeScript.instance.enemyIndex = 4;
		KnockoutManager menu = Play.Open<KnockoutManager>("KnockoutManager");
		Assert.True(menu.nextLevelBtn.activeSelf);
		Assert.False(menu.quitBtn.activeSelf);
		UFEBridgeScript.instance.enemyIndex = 8;
		KnockoutManager last = Play.Open<KnockoutManager>("KnockoutManager");
		Assert.False(last.nextLevelBtn.activeSelf);
		Assert.True(last.quitBtn.activeSelf);
		UFEBridgeScript.instance.winnerName = "Fighter 4";
		Assert.False(Play.Open<KnockoutManager>("KnockoutManager").nextLevelBtn.activeSelf);
		UFEGameConstants.setKnockoutMatchNumber(5);
		Play.Click(menu.playNextLevelBtnClicked);
		Assert.Equal(6, UFEBridgeScript.instance.enemyIndex);
		Assert.NotNull(Play.Screen("SuddenDeathTournament"));
		// Unity's overloaded equality makes a destroyed component compare equal to null, so this
		// checks that the menu was torn down.
		Assert.True(menu == null);
		Play.Click(last.quitBtnClicked);
		Assert.NotNull(Play.Screen("MainMenu"));
	}

	[Fact]
	public void MapShowsTheUnlockedLevelsAndScrollsTowardsThem()
	{
		Play.Start();
		GameConstants.unlockItem("Level_2");
		GameConstants.unlockItem("Level_3");
		Play.Click(Play.Find<MainMenuListener>().quickStartButtonClicked);
		MapManger map = Play.Find<MapManger>();
		Assert.Equal(GameMode.MapMode, UFE.gameMode);
		Assert.Equal(GameConstants.GameMode.MAP, GameConstants.mode);
		Assert.False(map.Locks[2].activeSelf);
		Assert.True(map.Locks[3].activeSelf);
		Assert.True(map.images[2].activeSelf);
		Assert.False(map.images[0].activeSelf);
		Play.Wait(1);
		// After one second the scroll position should lie between 0.01 and 0.06.
		Assert.InRange(map.scrolRect.horizontalNormalizedPosition, 0.01f, 0.06f);
	}

	[Fact]
	public void SelectingAnUnlockedLevelOpensItsFight()
	{
		Play.Start();
		Play.Click(Play.Find<MainMenuListener>().quickStartButtonClicked);
		Play.Click(() => Play.Find<LevelsMap>().SelectLevel(1));
		Assert.Equal(1, GameConstants.MapLevelNo);
		Assert.Equal(1, BridgeMapListener.currentLevelNumber);
		Assert.NotNull(Play.Screen("VersusMenu"));
		Assert.Null(Play.Screen("MapMenu"));
	}

	[Fact]
	public void ALockedLevelUnlocksWith300CoinsButNotWithFewerNorAnUnshownAd()
	{
		// 299 coins is one short of the 300 that the unlock costs. With only Level_2 unlocked,
		// choosing level 7 opens the watch-ad dialog and sets the current level to 2.
		Play.Start(coins: 299);
		GameConstants.unlockItem("Level_2");
		Play.Click(Play.Find<MainMenuListener>().quickStartButtonClicked);
		Play.Click(() => Play.Find<LevelsMap>().SelectLevel(7));
		WatchAddAlertDialog dialog = Play.Find<WatchAddAlertDialog>();
		Assert.Null(Play.Screen("MapMenu"));
		Assert.Equal(2, BridgeMapListener.currentLevelNumber);
		Play.Click(dialog.UnlockNextLevelCoins);
		Assert.Equal("Not Enough Coins.", Play.Find<AlertDialogManager>().descriptionLabel.text);
		Assert.False(GameConstants.isItemUnlocked("Level_3"));
		Play.Click(dialog.UnlockNextLevelAdds);
		// Asking for an ad only sets the rewarded video ID; with no ad shown, Level_3 stays locked
		// and the map comes back.
		Assert.Equal("rewarded_unlocknextlevel", AdConstants.unityRewardedVideoID);
		Assert.False(GameConstants.isItemUnlocked("Level_3"));
		Assert.NotNull(Play.Screen("MapMenu"));
		Play.Click(() => Play.Find<LevelsMap>().SelectLevel(7));
		// The check for 0 coins afterwards expects a balance of exactly 300 when the unlock is
		// paid for.
		GameConstants.updateCoins(300);
		Play.Click(Play.Find<WatchAddAlertDialog>().UnlockNextLevelCoins);
		Assert.True(GameConstants.isItemUnlocked("Level_3"));
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Equal(2, PlayerPrefs.GetInt("LEVELSUNLOCKED14"));
		Assert.NotNull(Play.Screen("MapMenu"));
	}

	[Fact]
	public void TournamentDrawsDistinctOpponentsNeverTheOwnTeam()
	{
		Play.Start();
		string[] firstNine = ControllerScript.getArrayOfTeams().Take(9).ToArray();
		ControllerScript.team1 = "BRA";
		GameModeManager.tournamentQuitAndResetStaticVariables();
		// Four distinct teams are expected, all from the first nine in the team array, and never
		// the own team "BRA".
		GameModeManager.tournamentRandomTeamSelection();
		string[] drawn = GameModeManager.tornamentPlayingTeams.Cast<string>().ToArray();
		Assert.Equal(4, drawn.Distinct().Count());
		Assert.DoesNotContain("BRA", drawn);
		Assert.All(drawn, team => Assert.Contains(team, firstNine));
		Assert.Equal("Final", GameModeManager.tournamentMatchTitle(3));

		// Unity runs the component's startup callbacks inside AddComponent, so the flag only needs
		// to be set around that call. It is cleared at once so later tests find it off.
		ControllerScript.isTorunament = true;
		TorunametManagerScript tournament = new GameObject("Tournament").AddComponent<TorunametManagerScript>();
		ControllerScript.isTorunament = false;
		Assert.Same(tournament, TorunametManagerScript.instance);
		Assert.Contains(ControllerScript.team2, firstNine);
		Assert.NotEqual("BRA", ControllerScript.team2);
	}

	[Fact]
	public void LevelAndCountryProgressOnlyRisesAndCanBeResetOrAllUnlocked()
	{
		Play.Start();
		LevelSelectionManager levels = LevelSelectionManager.instance;
		levels.setSelectedOwnTeam("BRA");
		// Reloading the menu scene must keep the same instance and copy the selected own team into
		// team1.
		SceneManager.LoadScene(GameSetup.MenuScene);
		Frames.Step();
		Assert.Same(levels, LevelSelectionManager.instance);
		Assert.Equal("BRA", ControllerScript.team1);
		levels.setStarsForCountry("ARG", 2);
		// Stars only go up: setting 2 and then 1 leaves 2.
		levels.setStarsForCountry("ARG", 1);
		Assert.Equal(2, levels.getStarsForCountry("ARG"));
		// Unlocking everything is expected to give map 5, country 12 on that map, and 3 stars for
		// "GRE".
		levels.unlockAllItems();
		Assert.Equal(5, levels.highestUnlockedMap());
		Assert.Equal(12, levels.highestUnlockedCountryForMap(5));
		Assert.Equal(3, levels.getStarsForCountry("GRE"));
		// Reset sets the map and stars back to 0 and the own team to an empty string.
		levels.resetLevelData();
		Assert.Equal(0, levels.highestUnlockedMap());
		Assert.Equal(0, levels.getStarsForCountry("ARG"));
		Assert.Equal("", levels.selectedOwnTeam());
	}
}
