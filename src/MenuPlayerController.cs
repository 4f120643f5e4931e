using UnityEngine;

public class MenuPlayerController : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame. It hides the menu player model while the fight or versus menu is shown
		// and restores it in every other state.
		if (UFEBridgeScript.state == UFEBridgeScript.MenuState.FIGHT_MENU || UFEBridgeScript.state == UFEBridgeScript.MenuState.VERSUS_MENU) 
		{
			player.SetActive(false);
		}
		else
		{
			player.SetActive(true);
		}
	}
}
