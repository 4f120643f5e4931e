/*
 * Prepares the versus screen. Awake names player one, picks a random ring texture and resolves the
 * enemy index from the game mode. It then reselects both characters through the bridge and applies
 * saved health and stamina to player one. Enemy life is set by map level or knockout match, and AI
 * instruction sets and difficulty by map level. Buttons leave the screen, start the warm-up menu,
 * change the enemy, or spend coins on health and power, which are saved and shown on sliders
 * scaled against 5000 and 2000.
 */
using UnityEngine;
using UnityEngine.UI;
using CharacterInfoEditor;

public class VersusMenuListener : MonoBehaviour {
    public Text player1Name;
    public Text player2Name;
    public GameObject instruction;
    public Text instructionText;
	public Material ringMaterial;
	public Texture[] ringTextures;
    public CharacterInfoEditor.CharacterInfo myInfo;
    public Slider ownhealth, enemyHealth, ownGauge, enemyGauge;
    public Camera mainCamera;
    public static VersusMenuListener Share;
    public GameObject arrow;
    public MoveInfo[] PlayercinematicOutro;
    public AIInstructionsSet[] AiInstruction;
    int rand;
    // Use this for initialization
    
    void Start()
    {
        // Start runs after Awake, so this replaces any camera set in the inspector with the tagged
        // main camera.
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    void Awake() {
		player1Name.text = GameConstants.getPlayerName();
        UFEBridgeScript.instance.setCameraToInitialPosition();
        UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
        
        
        // Range(0, 3) yields 0, 1 or 2, so ringTextures needs three entries, and the three
        // branches differ only in their log. The material itself is changed, so every renderer
        // sharing it shows the new ring.
        int rand = UnityEngine.Random.Range(0, 3);
        	if(rand == 0){
        		ringMaterial.mainTexture =  ringTextures[rand];
        		Debug.Log("material 00000000000");
        	}
        	if(rand == 1){
        		ringMaterial.mainTexture =  ringTextures[rand];
        		Debug.Log("material 11111111111");
        	}
        	if(rand == 2){
        		ringMaterial.mainTexture =  ringTextures[rand];
        		Debug.Log("material 222222222222");
        	}
        	
        // Share points at the listener most recently awakened.
        Share = this;
        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            // Knockout mode keeps the enemy index already on the bridge.
            UFEBridgeScript.instance.enemyIndex=UFEBridgeScript.instance.enemyIndex;
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            // Map levels cycle through 17 slots, with four of them remapped: level 31 gives 14,
            // which becomes 30; level 34 gives 0, which becomes 5; level 20 gives 3, which is
            // kept.
            UFEBridgeScript.instance.enemyIndex =GameConstants.MapLevelNo%17; ;
            Debug.Log(UFEBridgeScript.instance.enemyIndex + " ......F:OW  " + GameConstants.MapLevelNo);

            if (UFEBridgeScript.instance.enemyIndex == 14)
            {
                UFEBridgeScript.instance.enemyIndex = 30;
            }
            else if (UFEBridgeScript.instance.enemyIndex == 15)
            {
                UFEBridgeScript.instance.enemyIndex = 31;
            }
            else if (UFEBridgeScript.instance.enemyIndex == 16)
            {
                UFEBridgeScript.instance.enemyIndex = 32;
            }
            else if (UFEBridgeScript.instance.enemyIndex == 0)
            {
                UFEBridgeScript.instance.enemyIndex = 5;
            }
            Debug.Log("Enemy Index:" + UFEBridgeScript.instance.enemyIndex);
        }
        else
        {
            // Any other mode fights index 1.
            UFEBridgeScript.instance.enemyIndex = 1;
        }

        UFE.StopMusic();
       
        // Both characters are cleared before the bridge reselects them; player1Character is
        // dereferenced right after, so selectMyPlayer has to set it.
        UFE.config.player1Character = null;
        UFE.config.player2Character = null;
		
        UFEBridgeScript.instance.selectMyPlayer();
        UFEBridgeScript.instance.InstantiateEnemy();
        player2Name.text = UFEBridgeScript.instance.enemyName;
        
        // Saved health and stamina overwrite the config values, so upgrades bought with addHealth
        // and addPower carry into the next visit to this screen.
        UFE.config.player1Character.lifePoints= GameConstants.getHealth(GameConstants.getCurrentPlayer());
		UFE.config.player1Character.maxGaugePoints= GameConstants.getStamina(GameConstants.getCurrentPlayer());

        if (UFE.gameMode == GameMode.KnockoutMode)
        {
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
        }
        else { instructionText.text  ="VERSUS MENU"; }
        myInfo = UFE.config.player1Character;
        UFE.config.player1Character = myInfo;
        
       
        // Sliders show fractions of fixed caps: 2500 life reads 0.5 and 1000 gauge reads 0.5; the
        // purchase methods stop at the same caps.
        ownhealth.value =  (float)myInfo.lifePoints / 5000;
        ownGauge.value = (float)myInfo.maxGaugePoints / 2000;
        if(UFE.gameMode == GameMode.MapMode){
        	// Map enemy life grows by 120 per level: level 10 gives 1000 + 1200 = 2200, which the
        	// slider shows as 0.44.
        	UFE.config.characters[ UFEBridgeScript.instance.enemyIndex].lifePoints=1000+120*GameConstants.MapLevelNo;
        	
        	}
        	else if (UFE.gameMode == GameMode.KnockoutMode)
        	{
        		// Knockout adds 300 per match, counted from one: match 0 gives 1300 and match 2
        		// gives 1900.
        		UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + 300 * (UFEGameConstants.getKnockoutMatchNumber() + 1);
        	
        	}
        enemyHealth.value = (float)UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints / 5000;
        enemyGauge.value = (float)UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints / 2000;
                  
        // These bands read MapLevelNo in every game mode and are checked in turn with no else, so
        // a later band overwrites an earlier one. Level 35 runs the 20-and-up block and then the
        // over-30 block, ending at VeryHard.
        if(GameConstants.MapLevelNo <5)  
        {
            UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryEasy; ;
        	// Each slot takes its own copy of an AiInstruction element, so the behavior set on one
        	// slot leaves the other slots and the element itself as they were.
        	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0]=copyOf(AiInstruction[0]);
        	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1]=copyOf(AiInstruction[0]);
        	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2]=copyOf(AiInstruction[0]);
        	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0].behavior =AIBehavior.Aggressive;
        	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1].behavior =AIBehavior.Defensive;
        	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2].behavior =AIBehavior.Defensive;
        	
        	
        	
        	
        	
        }
        // Level 10 belongs to this band and level 20 to the 20-and-up band, so the bands cover
        // every whole level from 0 upward.
        if(GameConstants.MapLevelNo >= 5 && GameConstants.MapLevelNo <= 10 )  
        {
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0]=copyOf(AiInstruction[0]);
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1]=copyOf(AiInstruction[1]);
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2]=copyOf(AiInstruction[1]);
						 
						UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Easy; 
						 UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0].behavior =AIBehavior.Aggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1].behavior =AIBehavior.Aggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2].behavior =AIBehavior.Balanced;
		             	
		             	
        }
        	if(GameConstants.MapLevelNo > 10 && GameConstants.MapLevelNo < 20 )  
        	{
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0]=copyOf(AiInstruction[0]);
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1]=copyOf(AiInstruction[2]);
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2]=copyOf(AiInstruction[2]);
						UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Normal; 
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0].behavior =AIBehavior.VeryAggressive;
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1].behavior =AIBehavior.VeryAggressive;
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2].behavior =AIBehavior.Balanced;
		             	
		             	
        }
         if(GameConstants.MapLevelNo >=20 )  
        {
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0]=AiInstruction[2];
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1]=AiInstruction[1];
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2]=AiInstruction[2];
						 UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hard; 
						
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2].behavior =AIBehavior.VeryAggressive;
		             	
		             	
        }
        // Above 30, this block runs after the 20-and-up one and replaces its slots and difficulty;
        // above 45, all three high blocks run and Impossible is left last.
        if(GameConstants.MapLevelNo > 30  )  
        {
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0]=AiInstruction[2];
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1]=AiInstruction[2];
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2]=AiInstruction[1];
						UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHard; 
						
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2].behavior =AIBehavior.VeryAggressive;
		             	// Slot 3 is written here and in the next block, so the enemy's
		             	// aiInstructionsSet needs at least four entries once the level passes 30.
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[3].behavior =AIBehavior.VeryAggressive;
		             	
        }
         if(GameConstants.MapLevelNo > 45  )  
        {
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0]=AiInstruction[2];
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1]=AiInstruction[2];
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2]=AiInstruction[2];
						UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Impossible; 
						
						UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[0].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[1].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[2].behavior =AIBehavior.VeryAggressive;
		             	UFE.config.characters[UFEBridgeScript.instance.enemyIndex].aiInstructionsSet[3].behavior =AIBehavior.VeryAggressive;
		             	
        }
      
    }

   

    // A shallow copy, fields and all, of an instruction set.
    static AIInstructionsSet copyOf(AIInstructionsSet set) {
        // MemberwiseClone is protected on object, so it is reached by reflection; a null set makes
        // Invoke throw.
        return (AIInstructionsSet)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(set, null);
    }

    public void backButtonClicked() {
        Debug.Log("/////////////////////backButtonClicked");
        // Versus mode only removes the two tagged fighters, while the other modes first ask the
        // bridge for their mode screen. The root is destroyed in every case.
        if (UFE.gameMode==GameMode.VersusMode)
        {
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if (UFE.gameMode == GameMode.KnockoutMode)
        {
            UFEBridgeScript.instance.GoToKnockoutModeScreen();
            Destroy(transform.root.gameObject);
         Destroy(GameObject.FindGameObjectWithTag("Player1"));
         Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            UFEBridgeScript.instance.GoToMapModeScreen();
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(GameObject.FindGameObjectWithTag("Player2"));
        }
        Destroy(transform.root.gameObject);
    }

    public void nextMatchButtonClicked() {

        // The ad state change runs once, on the first call while isfirstTime is set, and then
        // clears the flag.
        if (GameConstants.isfirstTime)
        {
            Debug.Log(" enter in on become acitve. ");
            AdConstants.currentState = AdConstants.States.OnBecomeActive;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            GameConstants.isfirstTime = false;
        }

        HeaderMenuListener.Share.Stage.SetActive(true);
        // Running tweens on both fighters are stopped before the screen hands over to the warm-up
        // menu.
        iTween.Stop(UFEBridgeScript.instance.enemyPrefab.gameObject);
        iTween.Stop(DefaultCharacterSelectionScreen.Share.gameObjectPlayer1.gameObject);

        // Range(0, 5) yields 0 to 4, so PlayercinematicOutro needs five entries; player and enemy
        // draw separately and can get the same outro.
        UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].cinematicOutro = PlayercinematicOutro[Random.Range(0,5)];
        UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].cinematicOutro = PlayercinematicOutro[Random.Range(0,5)];
        // The warm-up menu is loaded from Resources and left to run on its own before this root
        // goes.
        GameObject WarmUpMenu = Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu")) as GameObject;
        Destroy(transform.root.gameObject);
       
    }

    public void changeEnemyIndexUp()
    {
        // Steps the enemy on the bridge, then reads its name so the label follows.
        UFEBridgeScript.instance.enemyChangeIndexUp();
        player2Name.text = UFEBridgeScript.instance.enemyName;
    }

    public void changeEnemyIndexDown() {
        UFEBridgeScript.instance.enemyChangeIndexDown();
        player2Name.text = UFEBridgeScript.instance.enemyName;
    }

    void randomEnemyCountry() {
        string[] arrayOfFootballTeams = ControllerScript.getArrayOfTeams();
        int rand = UnityEngine.Random.Range(1, arrayOfFootballTeams.Length);
    }

    public void addHealth() {
        // The else belongs to the inner if. At a full slider nothing happens; below full, the
        // coins dialog opens when coins are short or life is already at or above 5000.
        if (ownhealth.value < 1)
            if (GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints<5000)
            {
                // Each buy costs 50 coins for 100 life: 4900 life with 60 coins becomes 5000 life
                // and 10 coins, and the lifePoints < 5000 check then stops further buys.
                UFE.config.player1Character.lifePoints += 100;
                GameConstants.setHealth(GameConstants.getCurrentPlayer(), UFE.config.player1Character.lifePoints);
                
                GameConstants.updateCoins(GameConstants.getCoins() - 50);
                // The header is found by tag and refreshed so its coin count matches the saved
                // value.
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

                ownhealth.value = (float)myInfo.lifePoints / 5000;
                GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.HEALTH_INCREASE, -1, -1);
            }
            else
            {
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                // Set to the shortfall: holding 30 coins gives 20. When the dialog came from life
                // at 5000 while holding 80 coins, it is -30.
                CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();
            }
    }
    public void addPower() {
        // Same flow as addHealth, with 100 coins buying 20 gauge against the 2000 cap; 1980 gauge
        // becomes 2000, and the cap check then stops further buys.
        if (ownGauge.value < 1)
            if (GameConstants.getCoins() >= 100 && UFE.config.player1Character.maxGaugePoints < 2000)
            {
                UFE.config.player1Character.maxGaugePoints += 20;
                GameConstants.setStamina(GameConstants.getCurrentPlayer(), UFE.config.player1Character.maxGaugePoints);
                GameConstants.updateCoins(GameConstants.getCoins() - 100);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                ownGauge.value = (float)myInfo.maxGaugePoints / 2000;
                GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.POWER_INCREASE, -1, -1);
                
            }
            else
            {
                Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
                // The shortfall again: holding 40 coins gives 60.
                CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();
            }
    } 
}
