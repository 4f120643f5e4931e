/*
 * Singleton that flashes blood overlays: the first instance claims the static instance, and any
 * later one destroys its own object. Each display call waits 0.2 s, activates its overlay and
 * fades it to half alpha over 0.7 s with iTween, whose completion callback snaps the alpha to zero
 * and deactivates the overlay. The low-power overlay is simply switched on and off.
 */
using UnityEngine;

public class InGameEffectsMenuManager : MonoBehaviour {

	private static InGameEffectsMenuManager mInstance = null;


	public GameObject ownPlayerBlood;
	public GameObject opponentPlayerBlood;
	public GameObject ownPlayerLowPowerBlood;

	public static InGameEffectsMenuManager instance{
		get{
			return mInstance;
		}
	}


	public void Awake(){


		
		if (mInstance == null) {
			
			mInstance = this;
			
		} else {
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
	}
	// Use this for initialization
	void Start () {
	
	}


	public void displayOwnPlayerBoold()
	{
		Invoke ("showOwnPlayerBoold",0.2f);

	}


	void showOwnPlayerBoold()
	{
		ownPlayerBlood.SetActive (true);
		
		// The completion callback is looked up by name on this object, so renaming
		// hideOwnPlayerBoold silently stops the hide step.
		iTween.FadeTo (ownPlayerBlood, iTween.Hash("alpha",0.5f,"Time",0.7f,"oncompletetarget",gameObject,"oncomplete","hideOwnPlayerBoold"));

	
	}


	void hideOwnPlayerBoold()
	{
		iTween.FadeTo(ownPlayerBlood, iTween.Hash("alpha",0,"Time",0f));

		ownPlayerBlood.SetActive (false);
	}
	
	public void displayOpponentPlayerBoold()
	{
		Invoke ("showOpponentPlayerBoold",0.2f);
	}

	void showOpponentPlayerBoold()
	{
		opponentPlayerBlood.SetActive (true);
		
		iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha",0.5f,"Time",0.7f,"oncompletetarget",gameObject,"oncomplete","hideOpponentPlayerBoold"));
		
		
	}
	
	
	void hideOpponentPlayerBoold()
	{
		iTween.FadeTo(opponentPlayerBlood, iTween.Hash("alpha",0,"Time",0f));
		
		opponentPlayerBlood.SetActive (false);
	}


	public void displayOwnLowPowerSprite()
	{
		ownPlayerLowPowerBlood.SetActive (true);

	}
	
	public void hideOwnLowPowerSprite()
	{
		ownPlayerLowPowerBlood.SetActive (false);

	}
}
