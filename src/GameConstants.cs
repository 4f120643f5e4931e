using UnityEngine;

/// <summary>
/// The saved game state in PlayerPrefs and the statics the menus share. The game mode enum and
/// mode are GameModeManager's.
/// </summary>
public class GameConstants : GameModeManager {

	public static int MapLevelNo;
	public static bool isfirstTime = true;
	public static int Totalwins;
	public static bool PlayFirstTime;
	public static int enemyIndexUpdate;
	public static int MaximumInfiniteLevelsPlayed;
	public static GameObject CFButtons;
	public static bool isPinUp;
	public static bool PinUpButtonClick;
	public static bool PinUpCheck;
	public static bool LevelUnlockButton;
	public static bool CharacterUnlockButton;
	public static int wcknockoutMatch;
	public static bool isEveryPlayVideoSupported = false;
	public static string mySelectedTeam = string.Empty;

	// One price a character slot; slot 1 is free.
	public static int [] itemPrice = {0, 100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650, 700, 750, 800};

	public static int getCoins() {
		return PlayerPrefs.GetInt ("coins", 0);
	}

	public static void updateCoins(int coins) {
		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.Save ();
	}

	public static string getPlayerName() {
		return PlayerPrefs.GetString ("playerName", string.Empty);
	}

	public static string getTempPlayerName() {
		return PlayerPrefs.GetString ("tempPlayerName", string.Empty);
	}

	/// <summary>
	/// Player ids are the slot number plus 13, so the default 14 is slot 1.
	/// </summary>
	public static int getCurrentPlayer() {
		return PlayerPrefs.GetInt ("currentPlayer", 14);
	}

	public static void saveCurrentPlayer(int player) {
		PlayerPrefs.SetInt ("currentPlayer", player);
		PlayerPrefs.Save ();
	}

	public static void unlockItem(string item) {
		PlayerPrefs.SetInt (item, 1);
		PlayerPrefs.Save ();
	}

	public static bool isItemUnlocked(string item) {
		return PlayerPrefs.GetInt (item, 0) == 1;
	}

	/// <summary>
	/// Unlocks the characters whose price is 0.
	/// </summary>
	public static void unlockLimitedItems() {
		for (int i = 0; i < itemPrice.Length; i++) {
			if (itemPrice [i] == 0) {
				unlockItem ("Player" + (i + 14));
			}
		}
	}

	// Bought upgrades; until one is bought a player has the unupgraded 1000 life and gauge points.
	public static int getHealth(int player) {
		return PlayerPrefs.GetInt ("health" + player, 1000);
	}

	public static void setHealth(int player, int health) {
		PlayerPrefs.SetInt ("health" + player, health);
		PlayerPrefs.Save ();
	}

	public static int getStamina(int player) {
		return PlayerPrefs.GetInt ("stamina" + player, 1000);
	}

	public static void setStamina(int player, int stamina) {
		PlayerPrefs.SetInt ("stamina" + player, stamina);
		PlayerPrefs.Save ();
	}

	public static int getAddNumber(string key) {
		return PlayerPrefs.GetInt (key, 0);
	}

	public static int getMaximumInfinteLevelPlayed() {
		return PlayerPrefs.GetInt ("MaximumInfiniteLevelsPlayed", 0);
	}

	public static void saveMaximumInfinteLevelPlayed(int level) {
		PlayerPrefs.SetInt ("MaximumInfiniteLevelsPlayed", level);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Reads the team LevelSelectionManager saved.
	/// </summary>
	public static void loadMySelectedTeam() {
		mySelectedTeam = PlayerPrefs.GetString ("SELECTED_OWN_TEAM", string.Empty);
	}
}
