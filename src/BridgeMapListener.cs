using UnityEngine;
using Assets.Plugins.SmartLevelsMap.Scripts;

/// <summary>
/// Listens to the level map. A selected unlocked level opens the versus screen for it, a locked
/// one the unlock dialog; a reached level is unlocked and counted for the current player.
/// </summary>
public class BridgeMapListener : MonoBehaviour {

	public static int currentLevelNumber = 1;

	void OnEnable() {
		LevelsMap.LevelSelected += OnLevelSelected;
		LevelsMap.LevelReached += OnLevelReached;
	}

	void OnDisable() {
		LevelsMap.LevelSelected -= OnLevelSelected;
		LevelsMap.LevelReached -= OnLevelReached;
	}

	void OnLevelSelected(object sender, LevelReachedEventArgs e) {
		if (GameConstants.isItemUnlocked ("Level_" + e.Number)) {
			GameConstants.MapLevelNo = e.Number;
			currentLevelNumber = e.Number;
			Instantiate (Resources.Load ("SubMenus/VersusMenu"));
		} else {
			// The dialog completes the level the player has reached, which unlocks the next one.
			currentLevelNumber = 1;
			while (GameConstants.isItemUnlocked ("Level_" + (currentLevelNumber + 1))) {
				currentLevelNumber++;
			}
			Instantiate (Resources.Load ("SubMenus/WatchAddAlertDialog"));
		}
		Destroy (((LevelsMap)sender).transform.root.gameObject);
	}

	// Reaching level n means n - 1 levels are completed; MainMenuListener opens the battle mode at 5.
	void OnLevelReached(object sender, LevelReachedEventArgs e) {
		GameConstants.unlockItem ("Level_" + e.Number);
		string key = "LEVELSUNLOCKED" + GameConstants.getCurrentPlayer ();
		if (e.Number - 1 > PlayerPrefs.GetInt (key, 0)) {
			PlayerPrefs.SetInt (key, e.Number - 1);
			PlayerPrefs.Save ();
		}
	}
}
