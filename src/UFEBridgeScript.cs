using UnityEngine;
using CharacterInfoEditor;

/// <summary>
/// Bridge from the menus to the fighting engine: selects the fighters and their models, starts
/// and leaves fights, and keeps the result of the last fight.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

	public enum MenuState { MAIN_MENU, MAP_MENU, FIGHT_MENU, VERSUS_MENU };
	private static MenuState menuState;

	// The menu state is MenuManager's too, so the header's home button leaves any menu set here.
	public static MenuState state {
		get {
			return menuState;
		}
		set {
			menuState = value;
			MenuManager.state = (MenuManager.MenuState)System.Enum.Parse (typeof(MenuManager.MenuState), value.ToString ());
		}
	}
	public static UFEBridgeScript instance;

	public GameObject HeaderMenu;
	public int enemyIndex = 1;
	public string enemyName;
	public GameObject enemyPrefab;
	// Category is "me" when player 1 won the last fight.
	public string Category;
	public string winnerName;
	public string looserName;
	private Vector3 cameraInitialPosition;

	void Awake() {
		instance = this;
		cameraInitialPosition = GameObject.FindGameObjectWithTag ("MainCamera").transform.position;
	}

	void OnEnable() {
		UFE.OnGameEnds += gameEnded;
	}

	void OnDisable() {
		UFE.OnGameEnds -= gameEnded;
	}

	void gameEnded(CharacterInfo winner, CharacterInfo looser) {
		winnerName = winner.characterName;
		looserName = looser.characterName;
		Category = winner == UFE.config.player1Character ? "me" : "enemy";
		if (Category == "me") {
			GameConstants.Totalwins++;
		}
	}

	/// <summary>
	/// Player 1 is the current player's character; its model is "Players/" plus the slot.
	/// </summary>
	public void selectMyPlayer() {
		UFE.config.player1Character = UFE.config.characters [GameConstants.getCurrentPlayer ()];
		DefaultCharacterSelectionScreen.Share.gameObjectPlayer1 = loadModel (GameConstants.getCurrentPlayer () - 13, "Player1");
	}

	public void selectEnemy() {
		UFE.config.player2Character = UFE.config.characters [enemyIndex];
		enemyName = UFE.config.player2Character.characterName;
	}

	public void InstantiateEnemy() {
		selectEnemy ();
		enemyPrefab = loadModel (enemyIndex, "Player2");
	}

	GameObject loadModel(int number, string playerTag) {
		GameObject model = Instantiate (Resources.Load ("Players/" + number)) as GameObject;
		model.tag = playerTag;
		return model;
	}

	public void enemyChangeIndexUp() {
		changeEnemy (enemyIndex % 13 + 1);
	}

	public void enemyChangeIndexDown() {
		changeEnemy ((enemyIndex + 11) % 13 + 1);
	}

	// The opponents are characters 1 to 13, wrapping round at both ends.
	void changeEnemy(int index) {
		Destroy (enemyPrefab);
		enemyIndex = index;
		InstantiateEnemy ();
	}

	public void fightMenuCalled() {
		state = MenuState.FIGHT_MENU;
		UFE.StartGame ();
	}

	public void mainMenuCalled() {
		UFE.EndGame ();
		state = MenuState.MAIN_MENU;
		Instantiate (Resources.Load ("Menus/MainMenu"));
	}

	public void GoToKnockoutModeScreen() {
		UFE.EndGame ();
		Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
	}

	public void GoToMapModeScreen() {
		UFE.EndGame ();
		state = MenuState.MAP_MENU;
		HeaderMenu.SetActive (true);
		HeaderMenu.GetComponent<HeaderMenuListener> ().updateCoins ();
		Instantiate (Resources.Load ("Menus/MapMenu"));
	}

	public void setCameraToInitialPosition() {
		GameObject.FindGameObjectWithTag ("MainCamera").transform.position = cameraInitialPosition;
	}
}
