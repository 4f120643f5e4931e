// What the Unity editor would hold for the game, written as code: the engine config with its
// roster, the menu scene and the prefabs the scripts load, each with only the objects and fields
// the scripts look up. Art is blank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using I2.Loc;
using Assets.Plugins.SmartLevelsMap.Scripts;
using CharacterInfoEditor;

/// <summary>
/// Builds the game's scene and prefabs in code. Register maps each resource path and the menu scene
/// name to a function that builds it. Config builds the engine config, and Prepare wires these
/// together before any scene or prefab is loaded.
/// </summary>
public static class GameSetup
{
	/// <summary>
	/// ControllerScript.LoadMainMenuScene loads the literal "MainMenu", so changing this name stops
	/// that return to the menu.
	/// </summary>
	public const string MenuScene = "MainMenu";

	/// <summary>A fresh start: nothing alive, the given saved settings (null: none), the menu scene loaded.</summary>
	public static void Start(string prefsFile)
	{
		// Prepare must come first. The scene's components read the prefs
		// (BackgroundMusicController checks the sound setting when it starts), and the scene can
		// only load once Register has given it a builder.
		Prepare(prefsFile);
		SceneManager.LoadScene(MenuScene);
	}

	/// <summary>Everything but the scene: the saved settings, the prefabs and the engine config.</summary>
	public static void Prepare(string prefsFile)
	{
		Frames.Reset();
		PlayerPrefs.Open(prefsFile);
		// Register must run before Config, because Config loads
		// "Screens/VersusModeAfterBattleScreen" through Resources, and that path only gets its
		// builder here.
		Register();
		UFE.config = Config();
	}

	/// <summary>Opens a prefab as the game would: during a fight it belongs to the fight, and a UFE screen is shown.</summary>
	public static GameObject Open(string path)
	{
		// The path must be one that Register gave a builder or object; the result is cast to a
		// GameObject.
		GameObject opened = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(path));
		UFE.AddToFight(opened);
		UFE3D.UFEScreen screen = opened.GetComponent<UFE3D.UFEScreen>();
		if (screen != null) screen.OnShow();
		return opened;
	}

	/// <summary>
	/// Character ids index this array. selectMyPlayer uses the current player id, which is the slot
	/// number plus 13 (slot 1 is 14), and enemies use indices 1 to 13. With 33 entries, ids up to
	/// 32 are valid.
	/// </summary>
	static GlobalInfo Config()
	{
		GlobalInfo config = new GlobalInfo();
		// The 1000 life and gauge points match the 1000 that GameConstants reports before any
		// upgrade is bought.
		config.characters = Enumerable.Range(0, 33).Select(i => new CharacterInfo {
			characterName = "Fighter " + i, lifePoints = 1000, maxGaugePoints = 1000,
			aiInstructionsSet = Enumerable.Range(0, 4).Select(n => new AIInstructionsSet()).ToArray(),
			moves = new[] { new MoveInfo { moveName = "Finish" } } }).ToArray();
		config.stages = new[] { new StageOptions { stageName = "Ring", music = new AudioClip { name = "StageMusic" } } };
		// Loads the after-battle screen registered in Register, so this works only after Register
		// has run.
		config.versusModeAfterBattleScreen = (GameObject)Resources.Load("Screens/VersusModeAfterBattleScreen");
		return config;
	}

	/// <summary>
	/// Sets the tag and parent before SetActive, so an inactive object is made inactive after it is
	/// already in place. With no parent it becomes a root. This matters because Program's show
	/// lists root objects as screens, and argument lookup matches objects by their root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Returns the component, not its object, on a new child named name.
	/// </summary>
	static T Add<T>(string name, GameObject parent) where T : Component, new() { return Obj(name, parent).AddComponent<T>(); }

	/// <summary>
	/// A localized label also gets Localize on the same object as its Text.
	/// </summary>
	static Text Label(string name, GameObject parent, bool localized = false)
	{
		Text label = Add<Text>(name, parent);
		if (localized) label.gameObject.AddComponent<Localize>();
		return label;
	}

	/// <summary>
	/// With enabled false, the Image is hidden while its object stays active.
	/// </summary>
	static Image Picture(string name, GameObject parent, bool enabled)
	{
		Image image = Add<Image>(name, parent);
		image.enabled = enabled;
		return image;
	}

	/// <summary>
	/// Names start at 1: Row("Level", 50, p) gives Level1 to Level50 under p, in order, so index 0
	/// is Level1.
	/// </summary>
	static GameObject[] Row(string name, int count, GameObject parent) { return Enumerable.Range(1, count).Select(i => Obj(name + i, parent)).ToArray(); }

	// A prefab of one component on its own root, found under the component's name.
	static void Part<T>(Action<T, GameObject> bind = null) where T : Component, new()
	{
		// For example, Part<KnockoutManager> registers "KnockoutManager" and builds a root of that
		// name. Each call of the builder makes a fresh root. bind runs after the component is
		// added, so it can set the component's fields and add children or sibling components to
		// the root.
		Resources.Register(typeof(T).Name, () => {
			GameObject root = Obj(typeof(T).Name);
			T part = root.AddComponent<T>();
			if (bind != null) bind(part, root);
			return root;
		});
	}

	static void BuildMenuScene()
	{
		// The camera is created before the bridge at the UFEBridge line. UFEBridgeScript finds it
		// by the MainCamera tag and keeps this position, (0, 1, -10), for
		// setCameraToInitialPosition.
		GameObject camera = Obj("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3(0, 1, -10);
		camera.AddComponent<Camera>();
		// This is disabled at the start, so it follows no target. Camraycast clears the target
		// through GetComponent on its own object, so the two components must share this object.
		camera.AddComponent<CutSceneCamera>().enabled = false;
		camera.AddComponent<Camraycast>();
		Obj("UI", null, "UI").AddComponent<AdController>();
		GameObject header = Obj("Header", null, "Header");
		HeaderMenuListener h = header.AddComponent<HeaderMenuListener>();
		h.coinsLabel = Label("Coins", header);
		h.playerName = Label("PlayerName", header);
		h.PlayerAvatar = Add<Image>("Avatar", header);
		h.mainInputField = Add<InputField>("NameInput", header);
		h.Stage = Obj("Stage", null, "Stage");
		h.ObjectsToDisableInFight = Obj("ObjectsToDisableInFight");
		// GoToMapModeScreen reactivates this header and calls updateCoins through
		// GetComponent<HeaderMenuListener>, which is why the listener is added to the header.
		Obj("UFEBridge").AddComponent<UFEBridgeScript>().HeaderMenu = header;
		GameObject music = Obj("BackgroundMusic");
		// The AudioSource goes on the same object as the controller, because the controller's play
		// and stop get it with GetComponent. On a reload, the second controller destroys its own
		// object because an instance already exists.
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "MenuMusic" };
		music.AddComponent<BackgroundMusicController>();
		Obj("BridgeMapListener").AddComponent<BridgeMapListener>();
		Obj("LevelSelectionManager").AddComponent<LevelSelectionManager>();
		Obj("CharacterSelection").AddComponent<DefaultCharacterSelectionScreen>();
		Obj("FightControls", null, "GameController");
		GameObject combo = Obj("ComboButtons", null, "ComboButton");
		// Seven children, which matches the seven-slot ComboButtons array given to ComboManager's
		// part.
		for (int i = 0; i < 7; i++) Obj("ComboButton", combo);
		Obj("MenuManager").AddComponent<MenuManager>();
	}

	static void Register()
	{
		SceneManager.Register(MenuScene, BuildMenuScene);
		Resources.Register("Players/Karatte", new RuntimeAnimatorController());
		// Models "Players/1" to "Players/32". Slot models use 1 to 16 (current player id minus
		// 13), and enemies use 1 to 13.
		for (int n = 1; n <= 32; n++)
		{
			// model is declared inside the loop, so each builder keeps its own name: "Players/5"
			// builds "Player5".
			string model = "Player" + n;
			Resources.Register("Players/" + n, () => {
				GameObject root = Obj(model);
				root.AddComponent<Animator>();
				Obj("mixamorig:Hips", root);
				return root;
			});
		}

		Resources.Register("Menus/MainMenu", () => {
			GameObject root = Obj("MainMenu");
			MainMenuListener m = root.AddComponent<MainMenuListener>();
			m.RestorePurchases = Obj("RestorePurchases", root);
			m.RemoveAds = Obj("RemoveAds", root);
			m.musicToggle = Add<Toggle>("MusicToggle", root);
			return root;
		});

		Resources.Register("Menus/PlayerProfileMenu", () => {
			GameObject root = Obj("PlayerProfileMenu");
			UserProfileData u = root.AddComponent<UserProfileData>();
			u.nameLabel = Label("Name", root);
			u.status = Label("Status", root, true);
			u.itemCost = Label("ItemCost", root);
			u.okButton = Obj("OK", root);
			u.buyButton = Obj("Buy", root);
			u.PlayerPostion = Obj("PlayerPosition", root);
			u.StatusBg = Obj("StatusBg", root);
			// Slot buttons "1" to "9" go under Set1 and "10" to "16" under Set2, so locks[0] is
			// slot 1's lock.
			u.set1Players = Obj("Set1", root);
			u.set2Players = Obj("Set2", root);
			// Slot buttons "1" to "16", each holding its lock.
			u.locks = Enumerable.Range(1, 16).Select(i => Obj("Lock", Obj(i.ToString(), i <= 9 ? u.set1Players : u.set2Players))).ToArray();
			// The field needs a RectTransform, which Obj cannot give, so the object is made with
			// that component and parented by hand.
			u.CurrentPlayer = (RectTransform)new GameObject("CurrentPlayer", typeof(RectTransform)).transform;
			u.CurrentPlayer.parent = root.transform;
			return root;
		});

		Resources.Register("Menus/MapMenu", () => {
			GameObject root = Obj("MapMenu");
			MapManger map = root.AddComponent<MapManger>();
			map.Levels = Row("Level", 50, root);
			// Locks[i] and images[i] are children of Levels[i], so index i in all three arrays is
			// level i + 1.
			map.Locks = map.Levels.Select(l => Obj("Lock", l)).ToArray();
			map.images = map.Levels.Select(l => Obj("Image", l)).ToArray();
			map.scrolRect = Add<ScrollRect>("Scroll", root);
			// LevelsMap is on the root, so BridgeMapListener's destroy of the sender's root
			// removes this whole menu.
			root.AddComponent<LevelsMap>();
			return root;
		});

		Resources.Register("Menus/SuddenDeathTournament", () => {
			GameObject root = Obj("SuddenDeathTournament");
			SuddenDeathTournamentScript s = root.AddComponent<SuddenDeathTournamentScript>();
			// Eight rows. Names, ranks, statuses and both pictures are parallel arrays, so index i
			// is Row(i + 1), and the pictures start hidden.
			s.Players = Row("Row", 8, root);
			s.playerNames = s.Players.Select(r => Label("Name", r)).ToArray();
			s.playerRank = s.Players.Select(r => Label("Rank", r)).ToArray();
			s.playerstatus = s.Players.Select(r => Label("Status", r, true)).ToArray();
			s.Currents = s.Players.Select(r => Picture("Current", r, false)).ToArray();
			s.LockedImages = s.Players.Select(r => Picture("Locked", r, false)).ToArray();
			s.message = Label("Message", root);
			s.totalKOTeamsLabel = Label("KnockedOut", root);
			s.nextBtn = Obj("Next", root);
			return root;
		});

		// Created once, outside the builder, so both versus paths and every instance built from
		// them get this same Material.
		Material ring = new Material();
		Func<GameObject> versus = () => {
			GameObject root = Obj("VersusMenu");
			VersusMenuListener v = root.AddComponent<VersusMenuListener>();
			v.player1Name = Label("Player1Name", root);
			v.player2Name = Label("Player2Name", root);
			v.instructionText = Label("Instruction", root);
			v.ringMaterial = ring;
			v.ringTextures = new[] { new Texture(), new Texture(), new Texture() };
			v.ownhealth = Add<Slider>("OwnHealth", root);
			v.enemyHealth = Add<Slider>("EnemyHealth", root);
			v.ownGauge = Add<Slider>("OwnGauge", root);
			v.enemyGauge = Add<Slider>("EnemyGauge", root);
			v.PlayercinematicOutro = Enumerable.Range(1, 5).Select(i => new MoveInfo { moveName = "Outro" + i }).ToArray();
			v.AiInstruction = Enumerable.Range(0, 3).Select(i => new AIInstructionsSet()).ToArray();
			return root;
		};
		// One builder serves both paths. BridgeMapListener opens the plain "SubMenus/VersusMenu".
		Resources.Register("SubMenus/VersusMenu", versus);
		Resources.Register("SubMenus/VersusMenu3d", versus);

		Resources.Register("SubMenus/WarmUpPlayersMenu", () => {
			GameObject root = Obj("WarmUpPlayersMenu");
			WarmUpPlayersMenuListener w = root.AddComponent<WarmUpPlayersMenuListener>();
			w.DoorPosition = Obj("Door", root);
			// The root is built at the origin, so the door sits at x = -20 and the walk ends 13
			// units further on at x = -7.
			w.DoorPosition.transform.position = new Vector3(-20, 0, 0);
			w.WalkEndPosition = Obj("WalkEnd", root);
			w.WalkEndPosition.transform.position = new Vector3(-7, 0, 0);
			w.player1Name = Label("Player1Name", Obj("Player1Panel", root));
			w.player2Name = Label("Player2Name", Obj("Player2Panel", root));
			// Both cameras are plain objects; no Camera component is added to either.
			w.mainCamera1 = Obj("DoorCamera", root);
			w.mainCamera2 = Obj("RingCamera", root);
			w.Button1 = Obj("Button1", root);
			w.Button2 = Obj("SkipButton", root);
			return root;
		});

		Resources.Register("SubMenus/AlertDialog", () => {
			GameObject root = Obj("AlertDialog");
			AlertDialogManager a = root.AddComponent<AlertDialogManager>();
			a.descriptionLabel = Label("Description", root, true);
			a.closeButton = Obj("Close", root);
			a.alertBoxBody = Obj("Body", root);
			return root;
		});

		Resources.Register("SubMenus/CoinsAlertDialog", () => {
			GameObject root = Obj("CoinsAlertDialog");
			root.AddComponent<CoinsAlertDialog>().requiredCoinsLabel = Label("RequiredCoins", root);
			return root;
		});

		Resources.Register("SubMenus/KnockoutEndSummary", () => {
			GameObject root = Obj("KnockoutEndSummary");
			root.AddComponent<KnockoutSummaryManager>().descriptionLabel = Label("Description", root, true);
			return root;
		});

		Resources.Register("SubMenus/UnlockCharacterDialog", () => {
			GameObject root = Obj("UnlockCharacterDialog");
			WatchAddAlertDialogEditePlayer d = root.AddComponent<WatchAddAlertDialogEditePlayer>();
			d.TotalAdds = Add<Slider>("TotalAds", root);
			d.NumberOfAdds = Label("AdsLeft", root);
			d.Price = Label("Price", root);
			return root;
		});

		Resources.Register("SubMenus/WatchAddAlertDialog", () => {
			GameObject root = Obj("WatchAddAlertDialog");
			root.AddComponent<WatchAddAlertDialog>();
			return root;
		});

		Resources.Register("Screens/VersusModeAfterBattleScreen", () => {
			GameObject root = Obj("VersusModeAfterBattleScreen");
			DefaultVersusModeAfterBattleScreen s = root.AddComponent<DefaultVersusModeAfterBattleScreen>();
			s.SliderBar = Add<Image>("Fill", Obj("ProgressBar", root));
			// The bar starts empty.
			s.SliderBar.fillAmount = 0;
			s.instruction = Label("Instruction", root, true);
			// The instruction label carries both Localize and LocalizationParamsManager on one
			// object.
			s.instruction.gameObject.AddComponent<LocalizationParamsManager>();
			s.coinLabel = Label("Coins", root);
			s.replayButton = Obj("Replay", root);
			s.DisableAdButton = Obj("RemoveAds", root);
			// The three battle buttons are children of Buttons, so deactivating MainButtons hides
			// all of them.
			s.MainButtons = Obj("Buttons", root);
			s.nextBattleButton = Obj("NextBattle", s.MainButtons);
			s.repeatBattleButton = Obj("RepeatBattle", s.MainButtons);
			s.mainMenuButton = Obj("MainMenu", s.MainButtons);
			return root;
		});

		// The parts the battle GUI opens.
		Part<KnockoutManager>((k, root) => { k.resumeBtn = Obj("Resume", root); k.quitBtn = Obj("Quit", root); k.nextLevelBtn = Obj("NextLevel", root); });
		Part<MiniWarmUpMenuListener>((m, root) => { m.PlayerPosition = Obj("PlayerPosition", root); m.ResumeButton = Obj("Resume", root); });
		Part<RoundAlertDialoge>((r, root) => r.Roundalert = Label("Round", root));
		Part<PinUpDialogListener>();
		Part<LostDialogListner>();
		Part<WatchVideoPermitDialogListener>();
		// The array has seven empty slots, the same count as the ComboButton children in the menu
		// scene.
		Part<ComboManager>((c, root) => { c.ComboSlider = Add<Slider>("Gauge", root); c.ComboButtons = new GameObject[7]; });
		Part<InGameEffectsMenuManager>((e, root) => {
			// All three blood overlays start inactive.
			e.ownPlayerBlood = Obj("OwnBlood", root, active: false);
			e.opponentPlayerBlood = Obj("OpponentBlood", root, active: false);
			e.ownPlayerLowPowerBlood = Obj("LowPowerBlood", root, active: false);
		});
		Part<SoundEffectManager>((s, root) => {
			// The root gets its own AudioSource besides the three child sources.
			root.AddComponent<AudioSource>();
			s.crowdSoundBG = Add<AudioSource>("Crowd", root);
			s.crowdCheeringVictory = Add<AudioSource>("Cheering", root);
			s.heartBeatSound = Add<AudioSource>("HeartBeat", root);
			s.bellSoundClip = new AudioClip { name = "Bell" };
			s.deathSoundClip = new[] { new AudioClip { name = "Death1" }, new AudioClip { name = "Death2" } };
		});
		Part<MoreGamesSlidingMenuManager>((m, root) => {
			m.slidingBackground = Obj("SlidingBackground", root);
			m.transparentBackgroudImage = Obj("Shade", root);
			m.facebookButton = Obj("Facebook", root);
			m.rateUsButton = Obj("RateUs", root);
		});

		// Small components, each on its own.
		Part<RotateSample>((r, root) => { r.y = 90; r.TimeCompletion = 1; });
		Part<TimeToLive>();
		Part<DestroySelf>();
		// The Animator is added but disabled.
		Part<SetupMyPlayerValues>((s, root) => root.AddComponent<Animator>().enabled = false);
		// OpponentAnimationScript sits beside EnemyInstantiationScript, because it plays the idle
		// animation of the last child of that shared root.
		Part<EnemyInstantiationScript>((e, root) => root.AddComponent<OpponentAnimationScript>());
		// One prefab per team, 32 in all. The foreach variable is fresh on each pass, so
		// "Prefabs/Opponents/Opponent_BRA" builds "Opponent_BRA".
		foreach (string team in ControllerScript.getArrayOfTeams())
			Resources.Register("Prefabs/Opponents/Opponent_" + team, () => { GameObject opponent = Obj("Opponent_" + team); opponent.AddComponent<Animator>(); return opponent; });
		Part<MenuPlayerController>((m, root) => m.player = Obj("Player", root));
		Part<ModeSelection>((m, root) => { m.quickMode = Obj("Quick", root); m.tournamentMode = Obj("Tournament", root); m.worldCupMode = Obj("WorldCup", root); });
		Part<StadiumSelectMenu>();
		Part<DefaultVersusModeScreen>((v, root) => { v.music = new AudioClip { name = "VersusMusic" }; v.onLoadSound = new AudioClip { name = "VersusLoad" }; });
		Part<OpenUrlOnButtonClick>((o, root) => o.androidURL = AdConstants.packageName);
	}
}
