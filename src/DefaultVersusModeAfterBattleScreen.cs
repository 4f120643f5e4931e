/*
 * Builds the results screen shown after a fight. Start hides the fight HUD and controller, then
 * picks a message, a coin reward and a button set from the current game mode and from whether
 * UFEBridgeScript's Category is "me", which every branch treats as the local player's win.
 * Knockout wins pay coins and advance the stored match number, map wins record stars for the
 * level, and other modes only report the winner. At the same time INITSliders fills a bar and,
 * once it is full, reveals the buttons, may offer the rating dialog and moves the ad controller to
 * its game-over state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UFE3D;
using I2.Loc;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen
{
    #region Public Variables
    public AudioClip onLoadSound,
    					   music,
    					   selectSound,
    					   cancelSound,
    					   moveCursorSound;
    public Image SliderBar;
    private int stars;
    public Text instruction;
    public Text coinLabel;
    public GameObject replayButton;
    public GameObject DisableAdButton;
    public GameObject MainButtons;
    public bool stopPreviousSoundEffectsOnLoad = false; // Use this property to ensure only UFE6 and your own sound effects are playing while playing UFE's sounds.
    public float delayBeforePlayingMusic = 0.1f;
    public GameObject nextBattleButton, repeatBattleButton, mainMenuButton;
    public static DefaultVersusModeAfterBattleScreen Share;
	#endregion


	#region Framework Functions

	// Use DoFixedUpdate instead of FixedUpdate in your screen files to avoid errors if you are executing code before the screen is actually shown.
	public override void DoFixedUpdate(){
		base.DoFixedUpdate();
		
		// Display a default navigation system (down, up and enter) for this screen.
		this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);

	}

    private void Awake()
    {
        Share = this;
		
		if (GameConstants.isEveryPlayVideoSupported)
        {
            replayButton.SetActive(true);
        }
        else
        {
            replayButton.SetActive(false);
        }
    }
    public IEnumerator INITSliders()
    {
       
        yield return new WaitForSeconds(0);
        // Fill rises from 0 in steps of 0.01 with a short wait each, so about a hundred steps
        // pass. The bound above 1 lets the loop still reach a full bar despite float rounding of
        // the steps.
        for (float i = 0; i <= 1.01f; i += 0.01f)
        {
            SliderBar.fillAmount = i;

            yield return new WaitForSeconds(0.005f);
            // When the bar is full, its parent is hidden and the main buttons appear. The rating
            // dialog is offered only to players who have not rated yet and whose Category is "me".
            if (SliderBar.fillAmount >= 1)
            {
                MainButtons.SetActive(true);
                SliderBar.gameObject.transform.parent.gameObject.SetActive(false);

                if (!ControllerScript.hasUserRatedApp())
                             { 
                              if(UFEBridgeScript.instance.Category == "me")
                              {
                                        Instantiate(Resources.Load("SubMenus/5StarRatingDialog"));
                              }
                            }
                
               
                // The game-over ad is requested only after the bar completes, so the results and
                // buttons are already in place.
                AdShow();
            }
            
        }
        
    }

    private void Start()
  {
        MainButtons.SetActive(false);
        StartCoroutine("INITSliders");
        if (!AdConstants.shouldDisplayAds())
        {
            DisableAdButton.SetActive(false);
        }
       
        UFE.DisableCanvasScaler();
        // FindGameObjectWithTag returns null when nothing carries the tag, so each object is
        // hidden only if it exists.
        if (GameObject.FindGameObjectWithTag("HUD") != null)
            GameObject.FindGameObjectWithTag("HUD").SetActive(false);
        if (GameObject.FindGameObjectWithTag("GameController") != null)
            GameObject.FindGameObjectWithTag("GameController").SetActive(false);
        if (UFE.gameMode== GameMode.KnockoutMode)
        {
            // A Category other than "me" counts as a loss. The summary's static text is set before
            // its prefab is spawned so the summary reads it, both retry buttons are hidden and the
            // stored match number resets to 0.
            if (UFEBridgeScript.instance.Category != "me")
            {
                instruction.text = "you are knocked out !!! better luck next time";
                KnockoutSummaryManager .descriptionText= "KNOCKED OUT !!!";
                coinLabel.text = "0";
                Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                nextBattleButton.SetActive(false);
                repeatBattleButton.SetActive(false);
                UFEGameConstants.setKnockoutMatchNumber(0);
            }
            else if (UFEBridgeScript.instance.enemyIndex != 8)
            {
                // Winning against any opponent but the ladder's last, enemyIndex 8, pays 20 coins
                // and advances the match number.
                instruction.text = "Great !!! you kick out " + UFEBridgeScript.instance.looserName;
                int coins = GameConstants.getCoins() + 20;
                GameConstants.updateCoins(coins);
                coinLabel.text = "" + 20;
                UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber()+1);
                nextBattleButton.SetActive(true);
            }
            else
            {
                // The final win shows the winner summary and still increments the match number,
                // but it adds no coins and leaves the coin label as it was.
                instruction.text = "Congratulations, you kicked out all your enemies !!!";
                KnockoutSummaryManager.descriptionText = "WINNER !!!";
                Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber() + 1);
                nextBattleButton.SetActive(false);

            }
        }
        else if(UFE.gameMode == GameMode.MapMode)
        {
            nextBattleButton.SetActive(true);
            if ( UFEBridgeScript.instance.Category == "me" )
            {
                // Random.Range with int bounds excludes the upper bound, so a win that needed
                // round 3 earns 1 or 2 stars and any other win earns 3.
                if(UFE.config.currentRound == 3){
                    stars = Random.Range(1, 3);
                }else{
                    stars=3;
                }
                LevelsMap.CompleteLevel(GameConstants.MapLevelNo,stars);
                instruction.GetComponent<Localize>().SetTerm("Levelcleared");
                instruction.GetComponent<LocalizationParamsManager>().SetParameterValue("GameConstants.MapLevelNo", GameConstants.MapLevelNo.ToString(), true);
                // The reward is 10 or 20 coins per level number. For example, level 4 pays 40 or
                // 80, which is added to the saved total, while the label shows only the reward.
                int coins = Random.Range(1, 3) * 10 * GameConstants.MapLevelNo;
                GameConstants.updateCoins(GameConstants.getCoins() + coins);
                coinLabel.text = "" + coins;
            }else{
                instruction.text = "Level " + GameConstants.MapLevelNo + " failed";
                coinLabel.text = "0";
            }
        }
        else
        {
            nextBattleButton.SetActive(false);
            repeatBattleButton.SetActive(true);
            if (UFEBridgeScript.instance.winnerName == GameConstants.getTempPlayerName())
            {
                instruction.text = "Welldone, you just smashed " + UFEBridgeScript.instance.looserName;
            }
            else
            {
                instruction.text = "Oh looser, Better luck next time";
            }
        }
       
       

    }
    public void AdShow()
    {
        GameObject UI=GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            // The shared ad state is written before ChangeState is called on the AdController
            // found by the "UI" tag.
            AdConstants.currentState = AdConstants.States.OnGameOver;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();


        }
    }
    public override void OnShow(){
		base.OnShow();
		
		// Playing a custom music.
		if(music != null){
			// Music and the load sound are both delayed by delayBeforePlayingMusic, while
			// StopSounds runs immediately, before either delayed call fires.
			UFE.DelayLocalAction(delegate() {
				UFE.PlayMusic(music);
			}, delayBeforePlayingMusic);
		}
		
		// Stopping all previous sound effects, if needed.
		if(stopPreviousSoundEffectsOnLoad){
			UFE.StopSounds();
		}
		
		// Playing a custom sound when this screen is shown.
		if(onLoadSound != null){
			UFE.DelayLocalAction(delegate() {
				UFE.PlaySound(onLoadSound);
			}, delayBeforePlayingMusic);
		}
	}
    public void viewLastRecording()
    {
        

    }
    public void AdsBlock()
    {
        IAPGameConstants.IAP_NoAds();
    }
    public void WatchVideoAdsClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            AdConstants.unityRewardedVideoID = "rewarded_matchsummary";
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
    #endregion

}
