/*
 * Dialog for unlocking a profile item by watching ads or paying coins, reachable through the
 * static Share. The item is chosen by UserProfileData.Share.buttonNumber, a 1-based index into
 * GameConstants.itemPrice and the suffix of its "TotalAdds" ad counter. UpdateStatus clears
 * GameConstants.CharacterUnlockButton, then refreshes the price, slider and remaining-ads text.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchAddAlertDialogEditePlayer : MonoBehaviour {

	public Slider TotalAdds;
	public Text NumberOfAdds;
	public Text Price;
	/// <summary>
	/// Each Awake overwrites this, so it refers to the most recently awakened dialog.
	/// </summary>
	public static WatchAddAlertDialogEditePlayer Share;
	void Awake()
	{
		Share = this;
	}
	// Use this for initialization
	void Start () {

		UpdateStatus ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void UnlockPlayerWithAdds()
	{
		GameConstants.CharacterUnlockButton = true;
		var UIHolder = GameObject.FindGameObjectWithTag ("UI");
		if (UIHolder != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			AdConstants.unityRewardedVideoID = "rewarded_unlockplayer";
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
	}

	public void UnlockPlayerWithCoins()
	{
		// buttonNumber 1 reads itemPrice[0]; the dialog closes only when the purchase succeeds.
		if (GameConstants.getCoins () >= GameConstants.itemPrice [UserProfileData.Share.buttonNumber-1]) {
			UserProfileData.Share.unlockItem ();
            Destroy(this.transform.root.gameObject);
            Debug.Log(" enough coinssssss");
        }
		else{
            Debug.Log("not enough coinssssss");
            AlertDialogManager.descriptionText = "Not Enough Coins.";
			Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
	}
    
	public void UpdateStatus()
	{
		GameConstants.CharacterUnlockButton = false;
		Price.text = GameConstants.itemPrice [UserProfileData.Share.buttonNumber-1].ToString ();
		TotalAdds.value = GameConstants.getAddNumber ("TotalAdds" + UserProfileData.Share.buttonNumber);
		// Shows ads still needed out of 2, so one ad watched shows "1".
		NumberOfAdds.text = (2 - GameConstants.getAddNumber ("TotalAdds" + UserProfileData.Share.buttonNumber)).ToString ();
	}

	public void Closed()
	{
		Destroy(this.transform.root.gameObject);
    }
}
