/*
 * Checks the launch, header, profile and main menu screens. It starts the game with Play.Start,
 * clicks through Play.Click and reads the labels, screens and saved values that result. Where a
 * value must survive a restart, the test passes a fresh temporary prefs file to two starts in a
 * row. It deletes that file before its asserts, so the file is removed even when an assert fails.
 * Play.Output captures what a call writes, which is how opened links and analytics events are
 * checked.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 1 to 4: launch, header, profile, main menu.
public class MenuTests
{
	[Fact]
	public void FirstLaunchOpensTheProfileAndANamedPlayerTheMainMenu()
	{
		// Without a player name the profile menu opens instead of the main menu and no MenuManager
		// exists. Starting with a name leads to the main menu.
		Play.Start(playerName: null);
		Assert.NotNull(Play.Screen("PlayerProfileMenu"));
		Assert.Null(Play.Screen("MainMenu"));
		Assert.Null(Play.Find<MenuManager>());
		Play.Start("Alice");
		Assert.NotNull(Play.Screen("MainMenu"));
		Assert.Null(Play.Screen("PlayerProfileMenu"));
	}

	[Fact]
	public void ANameSavedAtOneStartOpensTheMainMenuAtTheNext()
	{
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Play.Start();
		// A new prefs file holds no name yet, so this start shows the profile menu. Frames.Run
		// lets a tenth of a second of frames run before the screens are checked.
		GameSetup.Start(file);
		Frames.Run(0.1f);
		Assert.NotNull(Play.Screen("PlayerProfileMenu"));
		HeaderMenuListener header = Play.Find<HeaderMenuListener>();
		header.mainInputField.text = "Bob";
		Play.Click(() => header.LockInput(header.mainInputField));
		// Locking the input saved Bob into the file, so a second start with the same file goes to
		// the main menu and shows that name.
		GameSetup.Start(file);
		Frames.Run(0.1f);
		File.Delete(file);
		Assert.NotNull(Play.Screen("MainMenu"));
		Assert.Equal("Bob", Play.Find<HeaderMenuListener>().playerName.text);
	}

	[Fact]
	public void HeaderNameEntryAndCoins()
	{
		Play.Start();
		HeaderMenuListener header = Play.Find<HeaderMenuListener>();
		Assert.Equal("Alice", header.playerName.text);
		// An empty name is stored as You and written back into the input field.
		header.mainInputField.text = "";
		Play.Click(() => header.LockInput(header.mainInputField));
		Assert.Equal("You", GameConstants.getPlayerName());
		Assert.Equal("You", header.mainInputField.text);
		header.mainInputField.text = "Bob";
		Play.Click(() => header.LockInput(header.mainInputField));
		Assert.Equal("Bob", GameConstants.getPlayerName());
		// The add-coins button gives 100 coins from the empty start balance and updates the label.
		Play.Click(header.addCoinsButtonClicked);
		Assert.Equal(100, GameConstants.getCoins());
		Assert.Equal("100", header.coinsLabel.text);
	}

	[Fact]
	public void HeaderButtonsOpenTheirScreensAndAskForAdsWithoutReward()
	{
		Play.Start();
		HeaderMenuListener header = Play.Find<HeaderMenuListener>();
		Play.Click(header.settingsButtonClicked);
		Assert.NotNull(Play.Screen("SubMenus/SettingsMenu"));
		Play.Click(header.updateProfileButtonClicked);
		Assert.NotNull(Play.Screen("PlayerProfileMenu"));
		Play.Click(header.moreGamesButtonClicked);
		Assert.Equal(AdConstants.States.OnMoreGames, AdConstants.currentState);
		// Asking for a rewarded video only sets the OnRewarded state and its id, and the balance
		// stays 0 since no video plays here.
		Play.Click(header.WatchVideoAdsClicked);
		Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
		Assert.Equal("rewarded_headerfreecoins", AdConstants.unityRewardedVideoID);
		Assert.Equal(0, GameConstants.getCoins());
	}

	[Fact]
	public void HomeReloadsTheMenuSceneFromAnotherMenuOnly()
	{
		Play.Start();
		HeaderMenuListener header = Play.Find<HeaderMenuListener>();
		// Home on the main menu keeps the same header object. From the map menu reached by quick
		// start it reloads the menu scene, giving a new header, and quick start still sets MapMode
		// afterwards.
		Play.Click(header.homeButtonClicked);
		Assert.Same(header, Play.Find<HeaderMenuListener>());
		Play.Click(Play.Find<MainMenuListener>().quickStartButtonClicked);
		Play.Click(header.homeButtonClicked);
		Assert.Null(Play.Screen("MapMenu"));
		Assert.NotNull(Play.Screen("MainMenu"));
		Assert.NotSame(header, Play.Find<HeaderMenuListener>());
		Play.Click(Play.Find<MainMenuListener>().quickStartButtonClicked);
		Assert.Equal(GameMode.MapMode, UFE.gameMode);
	}

	[Fact]
	public void ProfileBuysACharacterOnlyWithEnoughCoins()
	{
		Play.Start(playerName: null, coins: 100);
		UserProfileData profile = Play.Find<UserProfileData>();
		// The third lock belongs to a character costing 150 that unlocks as Player16. Selecting it
		// shows buy instead of OK, and after 0.6 seconds the preview animator's Blend reaches 2.
		Play.Click(() => profile.ItemButtonClicked(profile.locks[2].transform.parent.gameObject));
		Assert.True(profile.buyButton.activeSelf);
		Assert.False(profile.okButton.activeSelf);
		Assert.Equal("150", profile.itemCost.text);
		Play.Wait(0.6f);
		Assert.Equal(2f, profile.Player.GetComponent<Animator>().GetFloat("Blend"));
		// With 100 coins the purchase fails and costs nothing. With 200 it unlocks Player16,
		// leaves 50 and destroys the lock, which only Unity's == reports as null.
		Play.Click(profile.unlockItem);
		Assert.Equal("Not Enough Coins.", profile.status.text);
		Assert.False(GameConstants.isItemUnlocked("Player16"));
		Assert.Equal(100, GameConstants.getCoins());
		GameConstants.updateCoins(200);
		Play.Click(profile.unlockItem);
		Assert.True(GameConstants.isItemUnlocked("Player16"));
		Assert.Equal(50, GameConstants.getCoins());
		Assert.True(profile.locks[2] == null);
		Assert.True(profile.okButton.activeSelf);
	}

	[Fact]
	public void ProfileOkSavesTheNameAndPlayerThenReturnsToTheMainMenu()
	{
		Play.Start();
		HeaderMenuListener header = Play.Find<HeaderMenuListener>();
		Play.Click(header.updateProfileButtonClicked);
		UserProfileData profile = Play.Find<UserProfileData>();
		// Player15, behind the second lock, is unlocked first so that selecting it shows OK rather
		// than buy.
		GameConstants.unlockItem("Player15");
		Play.Click(() => profile.ItemButtonClicked(profile.locks[1].transform.parent.gameObject));
		Assert.True(profile.okButton.activeSelf);
		header.mainInputField.text = "Carol";
		Play.Click(() => header.LockInput(header.mainInputField));
		// OK saves the name and current player 15 and returns to the main menu within 1.1 seconds.
		Play.Click(profile.okBtnClicked);
		Play.Wait(1.1f);
		Assert.Equal("Carol", GameConstants.getPlayerName());
		Assert.Equal("Carol", header.playerName.text);
		Assert.Equal(15, GameConstants.getCurrentPlayer());
		Assert.NotNull(Play.Screen("MainMenu"));
		Assert.Null(Play.Screen("PlayerProfileMenu"));
	}

	[Fact]
	public void UnlockDialogUnlocksByCoinsButNotByAnUnshownAd()
	{
		Play.Start(playerName: null, coins: 50);
		UserProfileData profile = Play.Find<UserProfileData>();
		// The unlock dialog for Player15 shows a price of 100 coins or 2 ads. Unlocking by ads
		// only requests the rewarded video rewarded_unlockplayer, so the player stays locked.
		Play.Click(() => profile.ItemButtonClicked(profile.locks[1].transform.parent.gameObject));
		Play.Click(profile.WatchAddAlertDialog);
		WatchAddAlertDialogEditePlayer dialog = Play.Find<WatchAddAlertDialogEditePlayer>();
		Assert.Equal("100", dialog.Price.text);
		Assert.Equal("2", dialog.NumberOfAdds.text);
		Play.Click(dialog.UnlockPlayerWithAdds);
		Assert.Equal("rewarded_unlockplayer", AdConstants.unityRewardedVideoID);
		Assert.False(GameConstants.isItemUnlocked("Player15"));
		// With 50 coins the coin unlock shows Not Enough Coins and leaves the dialog open. At 100
		// it unlocks, spends all 100 and closes the dialog.
		Play.Click(dialog.UnlockPlayerWithCoins);
		Assert.Equal("Not Enough Coins.", Play.Find<AlertDialogManager>().descriptionLabel.text);
		Assert.NotNull(Play.Screen("UnlockCharacterDialog"));
		GameConstants.updateCoins(100);
		Play.Click(dialog.UnlockPlayerWithCoins);
		Assert.True(GameConstants.isItemUnlocked("Player15"));
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Null(Play.Screen("UnlockCharacterDialog"));
	}

	[Fact]
	public void MainMenuSoundSwitchFollowsTheToggleAndIsSaved()
	{
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Play.Start(prefsFile: file);
		MainMenuListener menu = Play.Find<MainMenuListener>();
		AudioSource music = BackgroundMusicController.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// SoundOnOff(true) turns sound off. After a restart with the same prefs file the toggle is
		// on while sound, UFE music and the background AudioSource are off, and SoundOnOff(false)
		// turns all three back on.
		Play.Click(() => menu.SoundOnOff(true));
		Play.Start(prefsFile: file);
		File.Delete(file);
		menu = Play.Find<MainMenuListener>();
		music = BackgroundMusicController.instance.GetComponent<AudioSource>();
		Assert.True(menu.musicToggle.isOn);
		Assert.False(ControllerScript.isSoundOn());
		Assert.False(UFE.config.music);
		Assert.False(music.isPlaying);
		Play.Click(() => menu.SoundOnOff(false));
		Assert.True(ControllerScript.isSoundOn());
		Assert.True(UFE.config.music);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void MainMenuLinksExitVideoUnpaidPurchasesAndClearData()
	{
		Play.Start(coins: 500);
		MainMenuListener menu = Play.Find<MainMenuListener>();
		string links = Play.Output(() => { menu.RateUsButtonClicked(); menu.moreGames(); menu.YoutubeLink(); });
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + AdConstants.packageName, links);
		Assert.Contains("OpenURL " + AdConstants.developerAccountLink, links);
		Assert.Contains("OpenURL https://www.youtube.com/", links);
		Assert.Contains("Analytics rateus", links);
		bool quit = false;
		Action quitting = () => quit = true;
		// Quitting is detected through Application.quitting. The exit button raises it, and so
		// does a pressed Escape key followed by one frame. The handler is removed before the last
		// assert so it is not left attached if that assert fails.
		Application.quitting += quitting;
		menu.exitButton();
		Assert.True(quit);
		quit = false;
		Input.Press(KeyCode.Escape);
		Frames.Step();
		Application.quitting -= quitting;
		Assert.True(quit);
		// Without a purchase, blocking and restoring ads leave ads shown and the remove-ads button
		// visible.
		menu.AdsBlock();
		menu.RestorePurchase();
		Assert.True(AdConstants.shouldDisplayAds());
		Assert.True(menu.RemoveAds.activeSelf);
		Play.Click(menu.WatchVideoAdsClicked);
		Assert.Equal(AdConstants.States.OnRewarded, AdConstants.currentState);
		// Clear all sets the coins to 0 and the saved name to empty.
		Play.Click(menu.clearAllClicked);
		Assert.Equal(0, GameConstants.getCoins());
		Assert.Equal("", GameConstants.getPlayerName());
	}

	[Fact]
	public void OwnedNoAdsHidesThePurchaseButtons()
	{
		Play.Start();
		// The flag is read when the main menu opens, so it is set only around Open and put back at
		// once, leaving later tests at the default.
		IAPGameConstants.noAdsPurchased = true;
		MainMenuListener menu = Play.Open<MainMenuListener>("Menus/MainMenu");
		IAPGameConstants.noAdsPurchased = false;
		Assert.False(menu.RemoveAds.activeSelf);
		Assert.False(menu.RestorePurchases.activeSelf);
	}
}
