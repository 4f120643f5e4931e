/*
 * Dialog that unlocks the current map level either through a rewarded ad or by spending 300 coins.
 * Start clears GameConstants.LevelUnlockButton, and the ad path sets it true before the
 * AdController on the object tagged "UI" changes state. Each successful path destroys the dialog's
 * root object and instantiates the MapMenu prefab.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Plugins.SmartLevelsMap.Scripts;
using UnityEngine.SceneManagement;

public class WatchAddAlertDialog : MonoBehaviour
{


	void Start ()
	{
		GameConstants.LevelUnlockButton = false;
	}

	void Update ()
	{
		
	}

	public void WatchAdd ()
	{
		
	}

    public void Closed()
    {
        
		Destroy (this.transform.root.gameObject);
		Instantiate (Resources.Load ("Menus/MapMenu"));
		
	}

	public void UnlockNextLevelAdds ()
	{
		GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.UNLOCK_LEVEL,-1,-1);
		GameConstants.LevelUnlockButton = true;
		var UIHolder = GameObject.FindGameObjectWithTag ("UI");
		if (UIHolder != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			AdConstants.unityRewardedVideoID = "rewarded_unlocknextlevel";
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
		// The dialog closes and the map reloads even when no object tagged "UI" exists and no ad
		// was requested.
		Destroy (this.transform.root.gameObject);
		Instantiate (Resources.Load ("Menus/MapMenu"));
    }

	public void UnlockNextLevelCoins()
	{
		// With 450 coins, level BridgeMapListener.currentLevelNumber is completed with 3 passed
		// and the balance drops to 150; with 299 an alert appears and the dialog stays open.
		if (GameConstants.getCoins() >= 300) {
			LevelsMap.CompleteLevel (BridgeMapListener.currentLevelNumber, 3);
			GameConstants.updateCoins (GameConstants.getCoins () - 300);
			// The header coin display is refreshed only if an object tagged "Header" exists.
			if (GameObject.FindGameObjectWithTag ("Header") != null) {
				GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
			}

			GenericSingletonClass<AnalyticsManager>.Instance.characterUnlock (BridgeMapListener.currentLevelNumber);
			Destroy (this.transform.root.gameObject);
			Instantiate (Resources.Load ("Menus/MapMenu"));
		} else {
			AlertDialogManager.descriptionText = "Not Enough Coins.";
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
	}
}
