/*
 * Tests dialogs, in-fight effects and small components one at a time. Each test starts the game
 * and opens the component from its resource path with Play.Open, then checks labels, active
 * objects, time scale, ad state or sounds while Play.Wait lets time pass. Static fields such as
 * AlertDialogManager's event and settings, CoinsAlertDialog.requiredCoins and GameConstants flags
 * are shared across the game, so they are set right before opening the component that reads them.
 * Several checks use Unity's ==, because only that comparison reports a destroyed object as null.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 12, 13 and 14: dialogs, in-fight effects, small components.
public class PartsTests
{
	[Fact]
	public void AlertDialogOkRunsTheSubscribersAndCloseDropsThem()
	{
		Play.Start();
		int confirmed = 0;
		// The close-button flag and the description text are static and are read when the dialog
		// opens.
		AlertDialogManager.enableCloseButton = true;
		AlertDialogManager.descriptionText = "Sure?";
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => confirmed++;
		AlertDialogManager dialog = Play.Open<AlertDialogManager>("SubMenus/AlertDialog");
		Assert.Equal("Sure?", dialog.descriptionLabel.text);
		// OK runs the subscriber once and then drops all subscribers, so a second OK counts
		// nothing.
		Play.Click(dialog.okButtonClicked);
		Assert.Equal(1, confirmed);
		Assert.Null(Play.Screen("AlertDialog"));
		Play.Click(Play.Open<AlertDialogManager>("SubMenus/AlertDialog").okButtonClicked);
		Assert.Equal(1, confirmed);
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => confirmed++;
		// Close drops a new subscriber without running it, so the following OK leaves the count at
		// 1.
		Play.Click(Play.Open<AlertDialogManager>("SubMenus/AlertDialog").closeButtonClicked);
		Play.Click(Play.Open<AlertDialogManager>("SubMenus/AlertDialog").okButtonClicked);
		Assert.Equal(1, confirmed);
		// With the close button disabled, the opened dialog destroys that button.
		AlertDialogManager.enableCloseButton = false;
		Assert.True(Play.Open<AlertDialogManager>("SubMenus/AlertDialog").closeButton == null);
	}

	[Fact]
	public void CoinsDialogAsksForAVideoAndCloses()
	{
		Play.Start();
		// The static required amount is shown as the dialog opens. Asking for a video sets the id
		// rewarded_increasepower and closes the dialog, and exit also closes it.
		CoinsAlertDialog.requiredCoins = 30;
		CoinsAlertDialog dialog = Play.Open<CoinsAlertDialog>("SubMenus/CoinsAlertDialog");
		Assert.Equal("30", dialog.requiredCoinsLabel.text);
		Play.Click(dialog.WatchVideoAdsClicked);
		Assert.Equal("rewarded_increasepower", AdConstants.unityRewardedVideoID);
		Assert.Null(Play.Screen("CoinsAlertDialog"));
		Play.Click(Play.Open<CoinsAlertDialog>("SubMenus/CoinsAlertDialog").exitButton);
		Assert.Null(Play.Screen("CoinsAlertDialog"));
	}

	[Fact]
	public void RoundAlertAndPinUpPauseTheFightUntilDismissed()
	{
		Play.Start();
		// Opening the round alert pauses the game and sets the OnHalfSummaryMenu ad state until OK
		// resumes time.
		RoundAlertDialoge round = Play.Open<RoundAlertDialoge>("RoundAlertDialoge");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(AdConstants.States.OnHalfSummaryMenu, AdConstants.currentState);
		Play.Click(round.OkButton);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Screen("RoundAlertDialoge"));

		Play.StartFight(1);
		// The pin-up dialog clears isPinUp as it opens and pauses the game. StandUp sets both
		// pin-up flags but keeps time stopped, and only Close resumes it.
		GameConstants.isPinUp = true;
		PinUpDialogListener pinUp = Play.Open<PinUpDialogListener>("PinUpDialogListener");
		Assert.Equal(0, Time.timeScale);
		Assert.False(GameConstants.isPinUp);
		Play.Click(pinUp.StandUp);
		Assert.True(GameConstants.PinUpButtonClick && GameConstants.PinUpCheck);
		Assert.Equal(0, Time.timeScale);
		Play.Click(pinUp.CloseButton);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Screen("PinUpDialogListener"));
	}

	[Fact]
	public void LostAndWatchVideoDialogsAskForARewardedVideo()
	{
		Play.Start();
		// The ad state is set to OnPlaying before each click so that OnRewarded can only come from
		// that click.
		AdConstants.currentState = AdConstants.States.OnPlaying;
		Play.Click(Play.Open<LostDialogListner>("LostDialogListner").WatchVideoAdsClicked);
		Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
		AdConstants.currentState = AdConstants.States.OnPlaying;
		Play.Click(Play.Open<WatchVideoPermitDialogListener>("WatchVideoPermitDialogListener").YesbuttonClicked);
		Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
		Assert.Null(Play.Screen("WatchVideoPermitDialogListener"));
		// No closes the permit dialog just as Yes does.
		Play.Click(Play.Open<WatchVideoPermitDialogListener>("WatchVideoPermitDialogListener").NobuttonClicked);
		Assert.Null(Play.Screen("WatchVideoPermitDialogListener"));
	}

	[Fact]
	public void BloodShowsAfterTheHitAndFadesAway()
	{
		Play.Start();
		InGameEffectsMenuManager effects = Play.Open<InGameEffectsMenuManager>("InGameEffectsMenuManager");
		// The opponent's blood appears after a delay shorter than 0.3 seconds and is hidden again
		// within the next second. The low-power blood shows at once.
		Play.Click(effects.displayOpponentPlayerBoold);
		Assert.False(effects.opponentPlayerBlood.activeSelf);
		Play.Wait(0.3f);
		Assert.True(effects.opponentPlayerBlood.activeSelf);
		Play.Wait(1);
		Assert.False(effects.opponentPlayerBlood.activeSelf);
		effects.displayOwnLowPowerSprite();
		Assert.True(effects.ownPlayerLowPowerBlood.activeSelf);
	}

	[Fact]
	public void FightSoundsPlayOnlyWhileSoundIsOn()
	{
		Play.Start();
		Play.StartFight(1);
		// Opening the sound manager during a fight stops the background music and starts the crowd
		// sound. The bell plays through the manager's own AudioSource, and a death sound is one of
		// the deathSoundClip entries that also starts the victory cheer.
		SoundEffectManager sounds = Play.Open<SoundEffectManager>("SoundEffectManager");
		AudioSource own = sounds.GetComponent<AudioSource>();
		Assert.False(BackgroundMusicController.instance.GetComponent<AudioSource>().isPlaying);
		Assert.True(sounds.crowdSoundBG.isPlaying);
		sounds.playBellSoundClip();
		Assert.Same(sounds.bellSoundClip, own.lastPlayed);
		sounds.playPlayerDeathSound();
		Assert.Contains(own.lastPlayed, sounds.deathSoundClip);
		Assert.True(sounds.crowdCheeringVictory.isPlaying);
		sounds.playHeartBeatSound();
		// With sound switched off, stopping the heartbeat leaves it playing, and the bell and
		// death sounds no longer play. The own source and the cheer are stopped by hand first so
		// their state shows this.
		ControllerScript.toggleSoundOnOff(false);
		sounds.stopHeartBeatSound();
		Assert.True(sounds.heartBeatSound.isPlaying);
		own.Stop();
		sounds.crowdCheeringVictory.Stop();
		sounds.playBellSoundClip();
		sounds.playPlayerDeathSound();
		Assert.False(own.isPlaying);
		Assert.False(sounds.crowdCheeringVictory.isPlaying);
		// Going to the main menu destroys the sound manager.
		Play.Click(UFEBridgeScript.instance.mainMenuCalled);
		Assert.True(sounds == null);
	}

	[Fact]
	public void ComboPromptShowsOnlyOnAFullGauge()
	{
		Play.Start();
		Play.StartFight(1);
		ComboManager combo = Play.Open<ComboManager>("ComboManager");
		// After 0.3 seconds seven buttons are hidden. The prompt needs a full gauge of 1000: 999
		// shows nothing, 1000 shows exactly one button after the first while the first stays
		// hidden, and 0 hides them again. Each check follows 0.1 seconds of updates.
		Play.Wait(0.3f);
		Assert.Equal(7, combo.ComboButtons.Count(b => b != null && !b.activeSelf));
		UFE.config.player1Character.currentGaugePoints = 999;
		Play.Wait(0.1f);
		Assert.DoesNotContain(combo.ComboButtons, b => b.activeSelf);
		UFE.config.player1Character.currentGaugePoints = 1000;
		Play.Wait(0.1f);
		Assert.Single(combo.ComboButtons.Skip(1), b => b.activeSelf);
		Assert.False(combo.ComboButtons[0].activeSelf);
		UFE.config.player1Character.currentGaugePoints = 0;
		Play.Wait(0.1f);
		Assert.DoesNotContain(combo.ComboButtons, b => b.activeSelf);
	}

	[Fact]
	public void MoreGamesMenuSlidesInAndPausesTheGame()
	{
		Play.Start();
		MoreGamesSlidingMenuManager menu = Play.Open<MoreGamesSlidingMenuManager>("MoreGamesSlidingMenuManager");
		Assert.False(menu.facebookButton.activeSelf);
		// The knob opens the menu, pausing the game and showing the background image. Within 0.8
		// seconds the rate button shows and the panel reaches x 28.18. A second click resumes
		// time, hides the rate button and moves the panel back to x -334.9.
		Play.Click(menu.knobArrowButtonClicked);
		Assert.Equal(0, Time.timeScale);
		Assert.True(menu.transparentBackgroudImage.activeSelf);
		Play.Wait(0.8f);
		Assert.True(menu.rateUsButton.activeSelf);
		Assert.Equal(28.18f, menu.slidingBackground.transform.localPosition.x, 2);
		Play.Click(menu.knobArrowButtonClicked);
		Assert.Equal(1, Time.timeScale);
		Assert.False(menu.rateUsButton.activeSelf);
		Play.Wait(0.8f);
		Assert.Equal(-334.9f, menu.slidingBackground.transform.localPosition.x, 2);
		// Rate us opens the store page, as captured from the output.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Play.Output(menu.rateusButtonClicked));
	}

	[Fact]
	public void TimedComponentsRotateDestroyAndEnableOnTime()
	{
		Play.Start();
		// DestroySelf removes its object as soon as it is opened. The animator on
		// SetupMyPlayerValues turns on before 0.6 seconds, and TimeToLive lasts past 0.6 seconds
		// but not 1.2. RotateSample reaches 90 degrees about y by 1.2 seconds.
		RotateSample rotate = Play.Open<RotateSample>("RotateSample");
		TimeToLive timed = Play.Open<TimeToLive>("TimeToLive");
		SetupMyPlayerValues player = Play.Open<SetupMyPlayerValues>("SetupMyPlayerValues");
		Play.Open<DestroySelf>("DestroySelf");
		Assert.Null(Play.Screen("DestroySelf"));
		Assert.False(player.GetComponent<Animator>().enabled);
		Play.Wait(0.6f);
		Assert.True(player.GetComponent<Animator>().enabled);
		Assert.NotNull(Play.Screen("TimeToLive"));
		Play.Wait(0.6f);
		Assert.Null(Play.Screen("TimeToLive"));
		Assert.Equal(90, rotate.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void MenuComponentsFollowTheStateAndMode()
	{
		Play.Start();
		// With team2 set to GER, the enemy script builds a model whose first child is
		// mixamorig:Hips in the Idle state, and it logs no error.
		ControllerScript.team2 = "GER";
		EnemyInstantiationScript enemy = null;
		string log = Play.Output(() => enemy = Play.Open<EnemyInstantiationScript>("EnemyInstantiationScript"));
		Assert.Equal("mixamorig:Hips", enemy.transform.GetChild(0).name);
		Assert.Equal("Idle", enemy.transform.GetChild(0).GetComponent<Animator>().state);
		Assert.DoesNotContain("Error", log);

		MenuPlayerController menuPlayer = Play.Open<MenuPlayerController>("MenuPlayerController");
		// The menu player hides in the versus menu and shows in the map menu, each after 0.02
		// seconds of frames.
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		Play.Wait(0.02f);
		Assert.False(menuPlayer.player.activeSelf);
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
		Play.Wait(0.02f);
		Assert.True(menuPlayer.player.activeSelf);

		// Sudden death mode shows only the tournament button.
		GameConstants.mode = GameConstants.GameMode.SUDDEN_DEATH;
		ModeSelection modes = Play.Open<ModeSelection>("ModeSelection");
		Assert.True(modes.tournamentMode.activeSelf);
		Assert.False(modes.quickMode.activeSelf || modes.worldCupMode.activeSelf);

		OpenUrlOnButtonClick link = Play.Open<OpenUrlOnButtonClick>("OpenUrlOnButtonClick");
		// The link component answers an OnClick message by opening the store page.
		Assert.Contains("details?id=" + AdConstants.packageName, Play.Output(() => link.SendMessage("OnClick")));

		// Both players are selected before the stadium's fight button is pressed, which then
		// starts the fight and closes the stadium menu.
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.selectEnemy();
		Play.Click(Play.Open<StadiumSelectMenu>("StadiumSelectMenu").fightButtonClicked);
		Assert.True(UFE.isFighting);
		Assert.Null(Play.Screen("StadiumSelectMenu"));

		// Resetting the stats sets goals and passes back to 0.
		GameStatsScript.ownTeamGoals = 2;
		GameStatsScript.otherTeamPasses = 5;
		GameStatsScript.resetStatsData();
		Assert.Equal(0, GameStatsScript.ownTeamGoals + GameStatsScript.otherTeamPasses);
	}
}
