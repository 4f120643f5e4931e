/*
 * Drives the menus' header bar. On start it loads the selected team, fills the coin, name and
 * avatar widgets from GameConstants and copies the name into the UFE character entry for the
 * current player. updateCoins repeats that refresh and is called by other menus, which find this
 * object by the Header tag. Buttons open the settings or profile prefabs, grant coins, return
 * home, or route more-games and rewarded-video requests by setting AdConstants state and then
 * calling the AdController on the object tagged UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeaderMenuListener : MonoBehaviour {

	public Text coinsLabel;
	public Text playerName;

	public UnityEngine.UI.Image PlayerAvatar;
	public Sprite[] PlayerAvatarArray;
	int PLayerAvatarNumber;
	public GameObject Stage;
	public GameObject ObjectsToDisableInFight;
	public InputField mainInputField;
	/// <summary>
	/// Awake overwrites this with the newest instance and nothing here clears it; the profile
	/// screen reaches Stage through it.
	/// </summary>
	public static HeaderMenuListener Share = null;
	void Awake()
	{
	   Share = this;
	}
	// Use this for initialization
	void Start () {
		Debug.Log ("character name start");
       
			
			GameConstants.loadMySelectedTeam ();

			// Team 1 in the controller is the saved selection, so loadMySelectedTeam has to run
			// before this copy.
			ControllerScript.team1 = GameConstants.mySelectedTeam;
			
			
		
		updateCoins ();
        coinsLabel.text = "" + GameConstants.getCoins ();
        playerName.text = GameConstants.getPlayerName ().ToString ();
        mainInputField.text = GameConstants.getPlayerName ();
		UFE.config.characters [GameConstants.getCurrentPlayer ()].characterName = playerName.text;
        Debug.Log ("character name");
   

		PlayerPrefs.SetString ("tempPlayerName", playerName.text);



	
		// Avatar sprites are numbered from the current player minus 13; for example player 14
		// loads CharacterAvatar/1.
		PLayerAvatarNumber = GameConstants.getCurrentPlayer () - 13;
		PlayerAvatar.sprite = Resources.Load<Sprite> ("CharacterAvatar/"+PLayerAvatarNumber);

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void updateCoins(){
				
		coinsLabel.text =  "" + GameConstants.getCoins ();
		playerName.text = GameConstants.getPlayerName ().ToString ();


	
		PLayerAvatarNumber = GameConstants.getCurrentPlayer () - 13;
		PlayerAvatar.sprite = Resources.Load<Sprite> ("CharacterAvatar/"+PLayerAvatarNumber);

	
		Debug.Log ("character name start");
		UFE.config.characters [GameConstants.getCurrentPlayer ()].characterName = playerName.text;



	}

	public void LockInput(InputField input)
	{
		// Non-empty text is saved and flushed to disk; an empty field falls to the else branch,
		// which stores and displays the default name You.
		if (input.text.Length > 0 && input.text != string.Empty) 
		{
			
			PlayerPrefs.SetString ("playerName", input.text);
		
			PlayerPrefs.Save ();
			Debug.Log ("Text has been entered");
			Debug.Log("temp player name"+ input.text);
		}
		else if(input.text == string.Empty)
		{
			Debug.Log ("Main Input Empty");
			
			
			PlayerPrefs.SetString ("playerName", "You");
			
			input.text = "You";
		}

		// Also pushes the name into the versus screen and the profile, but only when they exist.
		if (VersusMenuListener.Share != null) {
			VersusMenuListener.Share.player1Name.text = GameConstants.getPlayerName ();
				
		}
		if (UserProfileData.Share != null) {
			UserProfileData.Share.nameLabel.text = GameConstants.getPlayerName ();
		}
	}

	public void settingsButtonClicked(){

        
		Instantiate(Resources.Load ("SubMenus/SettingsMenu"));
	
	}

    

	public void addCoinsButtonClicked(){

		// Adds a flat 100 coins and then refreshes the labels; with 250 coins the new total is
		// 350.
		GameConstants.updateCoins (GameConstants.getCoins () + 100);
       
		updateCoins ();

	}

	public void updateProfileButtonClicked(){
       

		Instantiate(Resources.Load ("Menus/PlayerProfileMenu"));
		
	}

	public void homeButtonClicked(){
        
        // Does nothing on the main menu or the post-custom player menu, so the main scene is not
        // reloaded from those states.
        if (MenuManager.state != MenuManager.MenuState.MAIN_MENU && MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
        {
            MenuManager.state = MenuManager.MenuState.MAIN_MENU;
            ControllerScript.LoadMainMenuScene();

        }

	}

    public void enableHomeButton()
    {
       
    }

    public void disableHomeButton()
    {
        
    }

    public void enableSettingButton()
    {

    }

    public void disableSettingButton()
    {

    }

	public void moreGamesButtonClicked()
	{

		GameObject UIController = GameObject.FindGameObjectWithTag ("UI");

		if (UIController != null) 
		{
			AdConstants.currentState = AdConstants.States.OnMoreGames; 

			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().ChangeState();
		}


	}

	public void WatchVideoAdsClicked ()
	{
		
		GameObject UIController = GameObject.FindGameObjectWithTag ("UI");
		
		if (UIController != null) 
		{
			AdConstants.currentState = AdConstants.States.OnRewarded; 

			// Uses its own rewarded ID, distinct from the coins dialog's rewarded_increasepower.
			AdConstants.unityRewardedVideoID = "rewarded_headerfreecoins";

			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController>().ChangeState();	
		}
	}
}
