/*
 * Drives the fight flow through the Play helper. Each test calls Play.Start, opens a versus
 * screen, clicks buttons, waits seconds of play or runs a whole fight, and then checks the shared
 * static state kept in UFE.config, GameConstants, UFEGameConstants, AdConstants and
 * UFEBridgeScript.instance. Steps run in order because later asserts depend on what earlier calls
 * left in that state, such as the knockout match number or the coin balance. The result texts show
 * Play.Fight's third argument as the winner: 1 is a win for the player and 2 a loss.
 */
using System.Linq;
using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;
using Xunit;

// Jobs 5, 6, 7 and 10: versus screen, walk-in, results, battle mode.
public class FightTests
{
	/// <summary>
	/// Each row gives a map level, the opponent index it should pick, the AI difficulty and the
	/// behaviors of that opponent's first three AI instruction sets. The opponent does not follow
	/// the level by a simple rule: levels 3 and 7 keep their own number, 14 picks 30 and 17 picks
	/// 5.
	/// </summary>
	[Theory]
	[InlineData(3, 3, AIDifficultyLevel.VeryEasy, "Aggressive Defensive Defensive")]
	[InlineData(7, 7, AIDifficultyLevel.Easy, "Aggressive Aggressive Balanced")]
	[InlineData(14, 30, AIDifficultyLevel.Normal, "VeryAggressive VeryAggressive Balanced")]
	[InlineData(17, 5, AIDifficultyLevel.Normal, "VeryAggressive VeryAggressive Balanced")]
	[InlineData(25, 8, AIDifficultyLevel.Hard, "VeryAggressive VeryAggressive VeryAggressive")]
	[InlineData(40, 6, AIDifficultyLevel.VeryHard, "VeryAggressive VeryAggressive VeryAggressive")]
	[InlineData(50, 32, AIDifficultyLevel.Impossible, "VeryAggressive VeryAggressive VeryAggressive")]
	public void VersusPicksTheMapOpponentAndDifficultyByLevel(int level, int enemy, AIDifficultyLevel difficulty, string behaviors)
	{
		Play.Start();
		VersusMenuListener versus = Play.Versus(GameMode.MapMode, level);
		Assert.Equal(enemy, UFEBridgeScript.instance.enemyIndex);
		Assert.Same(UFE.config.characters[enemy], UFE.config.player2Character);
		Assert.Equal("Fighter " + enemy, versus.player2Name.text);
		Assert.Equal(difficulty, UFE.config.aiOptions.selectedDifficultyLevel);
		Assert.Equal(behaviors, string.Join(" ", UFE.config.characters[enemy].aiInstructionsSet.Take(3).Select(s => s.behavior)));
		// Opponent life grows from 1000 by 120 a level, so level 3 gives 1360 and level 50 gives
		// 7000.
		Assert.Equal(1000 + 120 * level, UFE.config.characters[enemy].lifePoints);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player1"));
	}

	[Fact]
	public void VersusInKnockoutKeepsTheLadderOpponentAndInVersusModeTakesTheFirst()
	{
		Play.Start();
		// With the knockout ladder at match 2, the versus screen keeps the opponent already
		// chosen, 3, and gives it 1900 life. Versus mode then resets the opponent to index 1.
		UFEGameConstants.setKnockoutMatchNumber(2);
		UFEBridgeScript.instance.enemyIndex = 3;
		Play.Versus(GameMode.KnockoutMode);
		Assert.Equal(3, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal(1900, UFE.config.characters[3].lifePoints);
		VersusMenuListener versus = Play.Versus(GameMode.VersusMode);
		Assert.Equal(1, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal("VERSUS MENU", versus.instructionText.text);
	}

	[Fact]
	public void ChangingTheOpponentWrapsRoundAndReplacesItsModel()
	{
		Play.Start();
		VersusMenuListener versus = Play.Versus(GameMode.VersusMode);
		GameObject first = UFEBridgeScript.instance.enemyPrefab;
		Play.Click(versus.changeEnemyIndexDown);
		// Stepping down from opponent 1 wraps to 13, and stepping up from 13 wraps back to 1.
		Assert.Equal(13, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal("Fighter 13", versus.player2Name.text);
		// Unity's overloaded == reports a destroyed object as null while the reference itself is
		// not null, so Assert.Null would fail here. The old model must be destroyed, and the new
		// one must carry the Player2 tag.
		Assert.True(first == null);
		Assert.Same(UFEBridgeScript.instance.enemyPrefab, GameObject.FindGameObjectWithTag("Player2"));
		Play.Click(versus.changeEnemyIndexUp);
		Assert.Equal(1, UFEBridgeScript.instance.enemyIndex);
	}

	[Fact]
	public void HealthAndPowerCostCoinsUpToTheirCapsElseTheCoinsDialogShowsWhatIsMissing()
	{
		Play.Start(coins: 120);
		VersusMenuListener versus = Play.Versus(GameMode.VersusMode);
		// Health costs 50 coins a step: 120 becomes 70 and life goes from 1000 to 1100. The slider
		// shows this as 0.22, which is 1100 over the 5000 cap.
		Play.Click(versus.addHealth);
		Assert.Equal(1100, UFE.config.player1Character.lifePoints);
		Assert.Equal(1100, GameConstants.getHealth(14));
		Assert.Equal(70, GameConstants.getCoins());
		Assert.Equal(0.22f, versus.ownhealth.value, 3);
		// Power costs 100 coins, so with 70 it is refused and the coins dialog shows the 30 that
		// are missing.
		Play.Click(versus.addPower);
		Assert.Equal(1000, UFE.config.player1Character.maxGaugePoints);
		Assert.Equal("30", Play.Find<CoinsAlertDialog>().requiredCoinsLabel.text);
		// The balances asserted here show that updateCoins sets the total rather than adding to
		// it. The 100 coins pay for one power step, leaving 0 and raising saved stamina to 1020.
		GameConstants.updateCoins(100);
		Play.Click(versus.addPower);
		Assert.Equal(1020, GameConstants.getStamina(14));
		Assert.Equal(0, GameConstants.getCoins());
		// At the 5000 health cap a further click charges nothing and leaves life unchanged.
		GameConstants.setHealth(14, 5000);
		GameConstants.updateCoins(500);
		versus = Play.Versus(GameMode.VersusMode);
		Play.Click(versus.addHealth);
		Assert.Equal(500, GameConstants.getCoins());
		Assert.Equal(5000, UFE.config.player1Character.lifePoints);
	}

	[Fact]
	public void BackLeavesTheVersusScreenForItsMode()
	{
		Play.Start();
		// Back from a map-mode versus screen returns to the map menu and removes the opponent
		// model. Back from knockout returns to the tournament screen.
		Play.Click(Play.Versus(GameMode.MapMode, 2).backButtonClicked);
		Assert.NotNull(Play.Screen("MapMenu"));
		Assert.Null(Play.Screen("VersusMenu"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player2"));
		Play.Click(Play.Versus(GameMode.KnockoutMode).backButtonClicked);
		Assert.NotNull(Play.Screen("SuddenDeathTournament"));
	}

	[Fact]
	public void WalkInCutsceneThenTheFightStarts()
	{
		Play.Start();
		// The walk-in hides the header and sets the OnBecomeActive ad state. The opponent's name
		// appears by 30 seconds and the fight starts between 30 and 33 seconds, after which the
		// walk-in screen and its Player1 model are gone and the HUD is up.
		Play.Click(Play.Versus(GameMode.KnockoutMode).nextMatchButtonClicked);
		WarmUpPlayersMenuListener walkIn = Play.Find<WarmUpPlayersMenuListener>();
		Assert.Equal("Alice", walkIn.player1Name.text);
		Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
		Assert.Equal(AdConstants.States.OnBecomeActive, AdConstants.currentState);
		Play.Wait(30);
		Assert.Equal("Fighter 1", walkIn.player2Name.text);
		Assert.False(UFE.isFighting);
		Play.Wait(3);
		Assert.True(UFE.isFighting);
		Assert.Null(Play.Screen("WarmUpPlayersMenu"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player1"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("HUD"));
	}

	[Fact]
	public void SkippingTheWalkInGoesStraightToTheOpponent()
	{
		Play.Start();
		Play.Click(Play.Versus(GameMode.VersusMode).nextMatchButtonClicked);
		// Skipping to the second player shows its name at once, and the fight then starts after
		// more than 20 and at most 23 seconds.
		Play.Click(Play.Find<WarmUpPlayersMenuListener>().PLayer2call);
		Assert.Equal("Fighter 1", Play.Find<WarmUpPlayersMenuListener>().player2Name.text);
		Play.Wait(20);
		Assert.False(UFE.isFighting);
		Play.Wait(3);
		Assert.True(UFE.isFighting);
	}

	[Fact]
	public void KnockoutWinPaysAndAdvancesLossResetsAndTheFinalIsSummarised()
	{
		Play.Start();
		// From match 2, a win moves the ladder to 3, leaves 20 coins, shows the next-battle and
		// main buttons and sets the OnGameOver ad state.
		UFEGameConstants.setKnockoutMatchNumber(2);
		DefaultVersusModeAfterBattleScreen results = Play.Fight(GameMode.KnockoutMode, 3, 1);
		Assert.Equal("Great !!! you kick out Fighter 3", results.instruction.text);
		Assert.Equal(20, GameConstants.getCoins());
		Assert.Equal(3, UFEGameConstants.getKnockoutMatchNumber());
		Assert.True(results.nextBattleButton.activeSelf);
		Assert.True(results.MainButtons.activeSelf);
		Assert.Equal(AdConstants.States.OnGameOver, AdConstants.currentState);
		Play.Click(UFEBridgeScript.instance.GoToKnockoutModeScreen);
		Assert.NotNull(Play.Screen("SuddenDeathTournament"));
		Assert.Null(Play.Screen("VersusModeAfterBattleScreen"));

		// A loss sets the match number back to 0, keeps the 20 coins, hides the next-battle button
		// and shows the KNOCKED OUT summary.
		results = Play.Fight(GameMode.KnockoutMode, 4, 2);
		Assert.Equal(0, UFEGameConstants.getKnockoutMatchNumber());
		Assert.Equal(20, GameConstants.getCoins());
		Assert.False(results.nextBattleButton.activeSelf);
		KnockoutSummaryManager summary = Play.Find<KnockoutSummaryManager>();
		Assert.Equal("KNOCKED OUT !!!", summary.descriptionLabel.text);
		Play.Click(summary.okButtonClicked);

		// Match 7 is the final: winning it shows the winner texts, moves the number to 8 and
		// leaves the coins at 20.
		UFEGameConstants.setKnockoutMatchNumber(7);
		Play.Click(UFEBridgeScript.instance.GoToKnockoutModeScreen);
		results = Play.Fight(GameMode.KnockoutMode, UFEBridgeScript.instance.enemyIndex, 1);
		Assert.Equal("Congratulations, you kicked out all your enemies !!!", results.instruction.text);
		Assert.Equal("WINNER !!!", Play.Find<KnockoutSummaryManager>().descriptionLabel.text);
		Assert.Equal(20, GameConstants.getCoins());
		Assert.Equal(8, UFEGameConstants.getKnockoutMatchNumber());
	}

	[Fact]
	public void MapWinEarnsStarsByRoundAndCoinsByLevelAndOpensTheNextLevel()
	{
		Play.Start();
		// MapLevelNo is set to the level fought before each map fight. A win in round 2 earns 3
		// stars, clears level 4, opens Level_5 and stores 4 under LEVELSUNLOCKED14.
		GameConstants.MapLevelNo = 4;
		DefaultVersusModeAfterBattleScreen results = Play.Fight(GameMode.MapMode, 4, 1, round: 2);
		Assert.Equal("Level 4 cleared", results.instruction.text);
		Assert.Equal(3, LevelsMap.GetStarsCount(4));
		// The payout may be either 40 or 80, so both are accepted, and then the results and header
		// labels must show the same total.
		Assert.Contains(GameConstants.getCoins(), new[] { 40, 80 });
		Assert.Equal("" + GameConstants.getCoins(), results.coinLabel.text);
		Assert.True(GameConstants.isItemUnlocked("Level_5"));
		Assert.Equal(4, PlayerPrefs.GetInt("LEVELSUNLOCKED14"));
		Play.Click(UFEBridgeScript.instance.GoToMapModeScreen);
		Assert.Equal("" + GameConstants.getCoins(), Play.Find<HeaderMenuListener>().coinsLabel.text);

		GameConstants.MapLevelNo = 6;
		Play.Fight(GameMode.MapMode, 6, 1, round: 3);
		// A win that only comes in round 3 earns 1 or 2 stars.
		Assert.InRange(LevelsMap.GetStarsCount(6), 1, 2);

		int coins = GameConstants.getCoins();
		// A map loss shows the failed text and 0 earned coins, and leaves the balance as it was.
		results = Play.Fight(GameMode.MapMode, 6, 2);
		Assert.Equal("Level 6 failed", results.instruction.text);
		Assert.Equal("0", results.coinLabel.text);
		Assert.Equal(coins, GameConstants.getCoins());
	}

	[Fact]
	public void VersusResultsTellTheWinner()
	{
		Play.Start();
		// Battle mode, GameMode.MultiEnimies, sets the category "me" and offers a repeat but no
		// next battle. A versus-mode loss shows the losing text, and going to the main menu
		// removes the HUD.
		DefaultVersusModeAfterBattleScreen results = Play.Fight(GameMode.MultiEnimies, 2, 1);
		Assert.Equal("Welldone, you just smashed Fighter 2", results.instruction.text);
		Assert.Equal("me", UFEBridgeScript.instance.Category);
		Assert.True(results.repeatBattleButton.activeSelf);
		Assert.False(results.nextBattleButton.activeSelf);
		results = Play.Fight(GameMode.VersusMode, 2, 2);
		Assert.Equal("Oh looser, Better luck next time", results.instruction.text);
		Play.Click(UFEBridgeScript.instance.mainMenuCalled);
		Assert.NotNull(Play.Screen("MainMenu"));
		Assert.Null(GameObject.FindGameObjectWithTag("HUD"));
	}

	[Fact]
	public void BattleModeOpensAtFiveCompletedLevelsAgainstTheFirstEnemy()
	{
		Play.Start();
		// At 4 unlocked levels battle mode shows an alert and leaves the header objects and stage
		// as they were. At 5 it starts a fight against character 2, records infinite level 1 and
		// closes the main menu.
		PlayerPrefs.SetInt("LEVELSUNLOCKED14", 4);
		Play.Click(Play.Find<MainMenuListener>().multiEnemiesButtonClicked);
		Assert.Equal("You have to first complete 5 levels to unlock the Battle Mode", Play.Find<AlertDialogManager>().descriptionLabel.text);
		Assert.False(UFE.isFighting);
		Assert.True(HeaderMenuListener.Share.ObjectsToDisableInFight.activeSelf);
		Assert.False(HeaderMenuListener.Share.Stage.activeSelf);
		PlayerPrefs.SetInt("LEVELSUNLOCKED14", 5);
		Play.Click(Play.Find<MainMenuListener>().multiEnemiesButtonClicked);
		Assert.True(UFE.isFighting);
		Assert.Equal(GameMode.MultiEnimies, UFE.gameMode);
		Assert.Same(UFE.config.characters[2], UFE.config.player2Character);
		Assert.Equal(1, GameConstants.getMaximumInfinteLevelPlayed());
		Assert.Null(Play.Screen("MainMenu"));
		// Ending the battle with these arguments counts one win in Totalwins.
		UFE.EndBattle(1, 1);
		Assert.Equal(1, GameConstants.Totalwins);
	}

	[Fact]
	public void MiniIntroPausesForAnAdOnEveryThirdWinCount()
	{
		Play.Start();
		// With Totalwins still 0, the mini intro hides the victories display. Before 3.9 seconds
		// it pauses the game with timeScale 0 and shows a resume button under the
		// OnHalfSummaryMenu ad state; resuming restores timeScale 1 and closes the intro.
		Play.StartFight(2);
		MiniWarmUpMenuListener intro = Play.Open<MiniWarmUpMenuListener>("MiniWarmUpMenuListener");
		Assert.False(DefaultBattleGUI.Share.victories.activeSelf);
		Play.Wait(3.9f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(intro.ResumeButton.activeSelf);
		Assert.Equal(AdConstants.States.OnHalfSummaryMenu, AdConstants.currentState);
		Play.Click(intro.ResumePlay);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Screen("MiniWarmUpMenuListener"));
		Assert.True(DefaultBattleGUI.Share.victories.activeSelf);

		// With Totalwins at 1 there is no pause: by 4.5 seconds time still runs and the intro has
		// closed on its own.
		GameConstants.Totalwins = 1;
		intro = Play.Open<MiniWarmUpMenuListener>("MiniWarmUpMenuListener");
		Play.Wait(4.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(intro.ResumeButton.activeSelf);
		Assert.Null(Play.Screen("MiniWarmUpMenuListener"));
	}
}
