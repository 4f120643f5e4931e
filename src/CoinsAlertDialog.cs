/*
 * Shows the static coin requirement in a label; the video button flags a rewarded ad and asks the
 * AdController on the object tagged UI to switch state, and both buttons destroy the whole dialog
 * root.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsAlertDialog : MonoBehaviour{

	/// <summary>
	/// Read only once, in Start, so it must be set before the dialog starts; later changes do not
	/// update the label.
	/// </summary>
	public static int requiredCoins;
	public Text requiredCoinsLabel;


	// Use this for initialization
	void Start () {
		requiredCoinsLabel.text = "" + requiredCoins;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void WatchVideoAdsClicked () {

		GameObject UIController = GameObject.FindGameObjectWithTag ("UI");

		if (UIController != null) 
		{
			AdConstants.currentState = AdConstants.States.OnRewarded; 
			AdConstants.unityRewardedVideoID = "rewarded_increasepower";


			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().ChangeState();
			
		}
		
		// Runs even when no UI object is found, so the dialog closes either way.
		Destroy(this.transform.root.gameObject);
	}
	
	public void exitButton() {
		
		Destroy (this.transform.root.gameObject);
	}
}
