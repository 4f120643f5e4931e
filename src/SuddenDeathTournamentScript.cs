/*
 * Builds the knockout-ladder screen from the saved match number m, with enemyIndex set to m + 1.
 * When m does not exceed the number of rows, each row gets a character name and a rank counting
 * down; rows before m read Completed, row m reads Fight with its marker, and later rows read
 * Locked with their lock image. Each status is also re-keyed for localization. Next opens the
 * versus menu while m is below 8; otherwise it subscribes to the alert dialog's confirm event and
 * shows a replay prompt whose confirmation resets m to 0 and returns to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
public class SuddenDeathTournamentScript : MonoBehaviour {



	public GameObject[] locked;
	public Text[] playerNames;
	public Text[] playerRank;
	public Text[] playerstatus;
	public Text message;

	public Text totalKOTeamsLabel;

	public Image[] Currents;
	public Image[] LockedImages;
	public Font bloodyFonts;

    
	public GameObject[] Players;
	public GameObject nextBtn;


	

	void OnEnable () 
	{ 
		
		
	}

	void OnDisable () 
	{ 
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
		
	}


	// Use this for initialization
	void Start () {

		// With 3 matches completed, enemyIndex becomes 4.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber () + 1;
		Debug.Log ("asd:" + UFEBridgeScript.instance.enemyIndex);

		 
       totalKOTeamsLabel.text = "" + UFEGameConstants.getKnockoutMatchNumber ();

		UFE.StopMusic ();
		if (UFEGameConstants.getKnockoutMatchNumber () <= Players.Length) {
			Debug.Log (Players.Length);
			for (int j = 0; j <= Players.Length-1; j++) {
					// Rows map to characters starting at index 1, so row 0 shows character 1;
					// ranks count down, so with 8 rows row 0 is ranked 8 and row 7 is ranked 1.
					playerNames [j].text = UFE.config.characters [j + 1].characterName;
				playerRank[j].text = ""+(Players.Length-j);
				}
				for (int k = 0; k <= Players.Length-1; k++) {
					// A negative match number skips the status pass, leaving every status text as
					// the prefab has it.
					if (UFEGameConstants.getKnockoutMatchNumber () >= 0) {
						if (k < UFEGameConstants.getKnockoutMatchNumber ()) 
						{
							playerstatus [k].text = "Completed";
                            playerstatus[k].fontSize = 25;

                            playerstatus[k].gameObject.GetComponent<I2.Loc.Localize>().SetTerm("Completed");
                        } else if (k == UFEGameConstants.getKnockoutMatchNumber ()) {
                            playerstatus[k].fontSize = 25;
                            playerstatus[k].text = "Fight";
							Currents [k].enabled = true;
                            playerstatus[k].gameObject.GetComponent<I2.Loc.Localize>().SetTerm("Fight");
                        } else {
							LockedImages [k].enabled = true;
                            playerstatus[k].fontSize = 25;
                            playerstatus [k].text = "Locked";
                            playerstatus[k].gameObject.GetComponent<I2.Loc.Localize>().SetTerm("Locked");
                        }
					}
				}
			}

        // With enemyIndex 9, meaning m=8 and the last opponent 8 beaten, the win message is shown.
        // Up to 8 the message asks to keep fighting.
        if (UFEBridgeScript.instance.enemyIndex == 9){
            message.text ="Congratulations!!!\n You knocked out all rivals.";
        }else if (UFEBridgeScript.instance.enemyIndex <9) {
			message.text = "Knockout all enemies.";
		} else {
			message.text = "You are knocked out !!!";
		}

		if (GameObject.FindGameObjectWithTag ("GameController") != null) {
			// The object is stored in GameConstants.CFButtons before being deactivated, because
			// FindGameObjectWithTag cannot find an inactive object later.
			GameConstants.CFButtons = GameObject.FindGameObjectWithTag ("GameController");
			GameConstants.CFButtons.SetActive (false);
		}




		UFEBridgeScript.instance.HeaderMenu.SetActive (true);
		// Header Update
		
		if(GameObject.FindGameObjectWithTag ("Header") != null)
		{
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins (); 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    

    

	public void backButtonClicked () {

		
		
		// Added For UFE Action
		UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		
		
		Instantiate(Resources.Load ("Menus/MainMenu"));
		Destroy(this.transform.root.gameObject);

	}

	public void nextButtonClicked () {

		Debug.Log ("////nextButtonClicked");
		
		

		// Below 8 another fight follows, so the versus menu opens; from 8 on the replay prompt
		// appears instead.
		if (UFEGameConstants.getKnockoutMatchNumber () < 8) {


			Debug.Log ("////nextButtonClicked1");

			Instantiate (Resources.Load ("SubMenus/VersusMenu"));
			Destroy (this.transform.root.gameObject);

				} else {


			Debug.Log("////nextButtonClicked2");
		
			// The handler is added only here; OnDisable removes it, so a confirm click after this
			// menu is gone does not reach it.
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked); 
			
			AlertDialogManager.descriptionText = "you knockout all enemies, want to play again?";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
		
			Instantiate(Resources.Load ("SubMenus/AlertDialog"));
			
		}
		
		
	}



	private void AlertDialogConfirmButtonClicked()
	{
		
		// Resetting to 0 before leaving means the next visit shows row 0 as Fight.
		UFEGameConstants.setKnockoutMatchNumber (0);
		
		restartSuddenDeathTournament ();
		
	}
	
	private void restartSuddenDeathTournament () {
		
		
		
		UFEBridgeScript.instance.mainMenuCalled ();

		
		Destroy(this.transform.root.gameObject);
	}
}
