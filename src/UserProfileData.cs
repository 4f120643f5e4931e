/*
 * Runs the character-select profile screen. Start hides the header's stage, shows the name and OK
 * button, unlocks limited items, removes lock icons for unlocked players, spawns the current
 * player's model on a pedestal that slides in, and moves the selection frame to that player's
 * button. Clicking a character stores its number, swaps the OK and buy buttons by unlock state,
 * slides the pedestal out, and swaps the model after 0.5 s. Buying spends coins from itemPrice,
 * the ad path unlocks without payment, and OK saves the name and choice before returning to the
 * main menu. Stored player numbers are button numbers plus 13.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileData : MonoBehaviour{

	public Text nameLabel;
	public Text ageLabel;
	public Text status;
	public Text itemCost;
	
    public GameObject okButton;
    public GameObject buyButton;

	public GameObject PlayerPostion;

	public GameObject Player;

	public GameObject StatusBg;

    public GameObject DummyButtonColor;

	private string itemName;

	public int buttonNumber;

    public Material bg;
    public Material ground;
    public Material sky;


	/// <summary>
	/// Awake sets this to the newest instance; HeaderMenuListener writes the name label through it
	/// when it is not null.
	/// </summary>
	public static UserProfileData Share = null;
	public GameObject[] locks;

	private string name;
	private int age;
	public float PlayerPosition_x;

	public enum customPlayerMenuState
	{
		NONE,
		SKIN_MENU,
		SHIRT_MENU,
		BAND_MENU,
		TROUSER_MENU,
		BELT_MENU,
		HAIR_MENU

	}

	public GameObject arrow;
	public GameObject set1Players;
	public GameObject set2Players;

	public RectTransform CurrentPlayer;

	public static customPlayerMenuState customMenuState = customPlayerMenuState.NONE;

	public GameObject closeBtn;

	public string[] arrayOfTeamLogo;

	private Transform mainCamera;
	private Vector3 camInit;
	private Vector3 camFace;
	private Vector3 camShirt;
	private Vector3 camLegs;
	private int indexOfTeam1 = 1;

	void Awake()
	{
	   Share = this;
	}

	// Use this for initialization
	void Start () {
		HeaderMenuListener.Share.Stage.SetActive (false);
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;

		camInit = mainCamera.transform.position;
		camFace = new Vector3 (-1.5f, 8f, -15f);
		camShirt = new Vector3 (-1.5f,7f, -15f);
		camLegs = new Vector3 (-1.5f, 4f, -15f);

    
        nameLabel.text = GameConstants.getPlayerName ();

        
		status.text = string.Empty;

        
        buyButton.SetActive (false);


        okButton.SetActive (true);

		StatusBg.SetActive (false);

		
        
		GameConstants.unlockLimitedItems();


		

		for (int i = 0; i < locks.Length; i++) 
		{
			// Lock i belongs to item Player(i + 14), so locks[0] covers Player14, which is button
			// 1.
			if(GameConstants.isItemUnlocked("Player"+(i+14))){
				
				
				Destroy(locks[i].gameObject);
				
			}
		}

		// Stored players start at 14, so subtracting 13 gives the 1-based model and button number;
		// player 14 loads Players/1.
		int currentPlayer = GameConstants.getCurrentPlayer () - 13;
		Player = Instantiate(Resources.Load("Players/" + currentPlayer)) as GameObject;
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3 (0f, 0f, 0);
		Player.transform.localScale = new Vector3 (1400f, 1400f, 1400f);

		PlayerPosition_x = PlayerPostion.transform.position.x + 9f;



		// The pedestal rests at local x -513; item clicks move it to -518 and back to -513 around
		// each model swap.
		iTween.MoveTo (PlayerPostion.gameObject, iTween.Hash ("x", -513f, "time", 0.8f,"islocal",true));




		Animator animator_Hero = Player.GetComponent<Animator>();
		animator_Hero.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		// All models share the Karatte controller, and Blend takes the 0-based character number,
		// so character 1 blends at 0.
		animator_Hero.SetFloat("Blend",(float)(currentPlayer-1));
		animator_Hero.Play ("PlayAction");
		Player.transform.localRotation = Quaternion.Euler (0, 150, 0);


		// Only the lock's parent, the character button, is used; Destroy takes effect at the end
		// of the frame, so a lock removed in the loop above can still be read here.
		// SetSiblingIndex(0) draws the frame behind the button's other children.
		CurrentPlayer.position = locks [currentPlayer - 1].transform.parent.gameObject.transform.position;
		CurrentPlayer.transform.SetParent (locks [currentPlayer - 1].transform.parent.gameObject.transform);
		CurrentPlayer.transform.SetSiblingIndex (0);


		// Characters 1 to 9 are on the first page of buttons and 10 to 16 on the second; any other
		// number leaves both pages as the prefab has them.
		if (currentPlayer > 0 && currentPlayer <= 9) {
			activeSet1();
		}
       
       if (currentPlayer > 9 && currentPlayer <=16) {
			activeSet2();
		}
	}

	void Update() {

	}

	public void activeSet1(){
		set1Players.SetActive (true);
		set2Players.SetActive (false);
	}

	public void activeSet2(){
		set1Players.SetActive (false);
		set2Players.SetActive (true);
	}

	public void backButtonClicked(){

		Instantiate(Resources.Load ("Menus/MainMenu"));
		Destroy(this.transform.root.gameObject);

	}

	public void okBtnClicked() {
     
        // The name comes from the label; an empty label leaves the saved playerName unchanged.
        name = nameLabel.text;

        if (nameLabel.text != string.Empty)
        {
           
            PlayerPrefs.SetString("playerName", name);
			
     
        }
        else
        {
           
        }

		PlayerPrefs.SetString ("tempPlayerName", GameConstants.getPlayerName ());

        PlayerPrefs.Save();

		if(GameObject.FindGameObjectWithTag ("Header") != null)
		{
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins (); 
		}






        // A zero buttonNumber keeps the stored player; otherwise button n is saved as player n +
        // 13, for example button 2 as 15. Either way the menu returns after one second.
        if (buttonNumber != 0)
        {

            GameConstants.saveCurrentPlayer(buttonNumber + 13);


            Invoke("backButtonClicked", 1f);
        }
        else
        {

            Invoke("backButtonClicked", 1f);

        }
        
	}

	public void ItemButtonClicked(GameObject buttonClicked){



		// Character buttons are named by their number, so this yields a 1-based index; a
		// non-numeric name makes int.Parse throw a FormatException.
		buttonNumber = int.Parse (buttonClicked.name);

		CurrentPlayer.position = buttonClicked.gameObject.transform.position;
		CurrentPlayer.transform.SetParent (buttonClicked.gameObject.transform);
		CurrentPlayer.transform.SetSiblingIndex (0);

        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
        {
			
            buyButton.SetActive(false);
            okButton.SetActive(true);

        }
		
        
        else
        {
            
            okButton.SetActive(false);
            buyButton.SetActive(true);
            // itemPrice is indexed from 0, so button n shows itemPrice[n - 1].
            itemCost.text = "" + GameConstants.itemPrice[buttonNumber - 1];


        }

		// Stopping the running pedestal tween first keeps the new move from competing with the
		// slide from Start or an earlier click.
		iTween.Stop (PlayerPostion.gameObject);
		
		iTween.MoveTo (PlayerPostion.gameObject, iTween.Hash ("x",-518f, "time", 0.5f,"islocal",true));
		// The delay matches the 0.5 s tween, so the model is swapped once the pedestal reaches
		// -518.
		Invoke ("ItemButtonClickedDelay", 0.5f);
		


	}

	void ItemButtonClickedDelay(){

		Destroy (Player.gameObject);
		Player = Instantiate(Resources.Load("Players/"+buttonNumber)) as GameObject;
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3 (0f, 0f, 0);
		Player.transform.localScale = new Vector3 (1400f, 1400f, 1400f);
		
		
		iTween.MoveTo (PlayerPostion.gameObject, iTween.Hash ("x",-513f, "time", 0.5f,"islocal",true));

		StatusBg.SetActive (false);
		status.text = "Every Player have Differnt Career Mode";
		// The English text also serves as the localization term key.
		status.GetComponent<I2.Loc.Localize>().SetTerm(status.text);

		


		Invoke ("hideCoinStatusLabel", 2);





		Animator animator_Hero = Player.GetComponent<Animator>();
		animator_Hero.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
		animator_Hero.SetFloat("Blend",(float)(buttonNumber-1));
		animator_Hero.Play ("PlayAction");
		Player.transform.localRotation = Quaternion.Euler (0, 150, 0);


	}

    void InstantiatePlayer()
    {

        GameObject playerCon = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
		playerCon.transform.parent = this.transform.root.gameObject.transform;
		playerCon.transform.position = new Vector3(-268.6f,-161.28f,-65.28f);
		playerCon.transform.localScale = new Vector3(1200,1200,1200);


    }

	public void unlockItem(){



		
		// Example: with 120 coins and a price of 100, 20 coins remain and the player unlocks; with
		// 80 coins the Not Enough Coins message shows instead.
		if(GameConstants.getCoins() >= GameConstants.itemPrice[buttonNumber-1]){

			GameConstants.updateCoins( GameConstants.getCoins () - GameConstants.itemPrice[buttonNumber-1]);

			// Header Update
			
			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins (); 


            // Unlocks Player(n + 13) and destroys lock n - 1, the same mapping that Start uses.
            GameConstants.unlockItem("Player" + (buttonNumber + 13));
            
			Destroy(locks[buttonNumber-1].gameObject);
			buyButton.SetActive (false);
			okButton.SetActive (true);

			StatusBg.SetActive (false);
			status.text = "bought successfully";
            status.GetComponent<I2.Loc.Localize>().SetTerm(status.text);


			// Analytics
			GenericSingletonClass<AnalyticsManager> .Instance.characterUnlock(buttonNumber);
		}
		else{
				
			StatusBg.SetActive (false);
			status.text = "Not Enough Coins.";
			status.GetComponent<I2.Loc.Localize>().SetTerm(status.text);

            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}

		// Both outcomes clear the status text after half a second.
		Invoke ("hideCoinStatusLabel", 0.5f);
		
	}

	private void hideCoinStatusLabel() {
		StatusBg.SetActive (false);
		status.text = string.Empty;
	}

	public void selectPlayer(){
		
	}

	public void unlockItemThroughAdd(){


        Debug.Log(".............PPP");
        
        // Nothing is charged on this path: the unlock is granted directly, then every lock whose
        // player is now unlocked is removed.
        GameConstants.unlockItem("Player" + (buttonNumber + 13));


		for (int i = 0; i < locks.Length; i++) 
        {
            if (GameConstants.isItemUnlocked("Player" + (i+14)))
			{
                

				Destroy(locks[i].gameObject);

			}
        }

		// Analytics
		GenericSingletonClass<AnalyticsManager> .Instance.characterUnlock(buttonNumber);

		GenericSingletonClass<AnalyticsManager> .Instance.rewarded_watch (AnalyticsManager.rewardedstate.UNLOCK_PLAYER,buttonNumber,-1);



        // Re-checks the unlock so the buttons follow what GameConstants reports after the call.
        if (GameConstants.isItemUnlocked("Player" + (buttonNumber + 13)))
        {




            buyButton.SetActive(false);
            okButton.SetActive(true);

        }


        else
        {

            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + GameConstants.itemPrice[buttonNumber - 1];

       
        }
	
	}


	public void WatchAddAlertDialog() {

			// Only opens the dialog prefab; no unlock state changes here.
			Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));
	}

}
