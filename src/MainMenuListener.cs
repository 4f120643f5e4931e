/*
 * Drives the main menu. Start resets shared state to main-menu and versus-mode defaults, syncs the
 * music toggle, refreshes header coins and asks the ad controller for its main-menu state and
 * banner. Each mode button sets UFE's game mode, makes player 1 human and player 2 CPU, and spawns
 * the next menu prefab. It prefers a prefab held by BackgroundMusicController over a Resources
 * load, then destroys this menu's root object so the new menu replaces it. Battle mode opens only
 * once five levels are unlocked for the current player.
 */
using UFE3D;
using I2.Loc;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuListener : MonoBehaviour
{
    public GameObject Player, PlayerPostion;
    public GameObject RestorePurchases;
    public GameObject RemoveAds;
    public Toggle musicToggle;
    public Material bg;
    public Material ground;
    public GameObject arrow,Ring;
    public static MainMenuListener Share;
    private void Awake()
    {
        Share = this;
    }

    void Start()
    {
        HeaderMenuListener.Share.Stage.SetActive(false);
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        UFE.gameMode = GameMode.VersusMode;
        // Player one's character takes the saved player name each time the menu starts.
        UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();
        UFE.EnableCanvasScaler();
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        UFE.StopMusic();
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
        if (musicToggle != null)
            musicToggle.isOn = !UFE.config.music;
        GameObject UI=GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            if (!GameConstants.isfirstTime)
            {
                Debug.Log(" enter in  main menu .  ");

                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
        }
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        Debug.Log(".........."+GameConstants.getCurrentPlayer());
        int i = GameConstants.getCurrentPlayer() - 13;

        // The banner appears only when ads are enabled and shouldBannerShowInMatch is 1. With ads
        // disabled, the restore and remove-ads buttons are hidden instead.
        if (AdConstants.shouldDisplayAds() && AdConstants.shouldBannerShowInMatch==1)
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        }
        if (!AdConstants.shouldDisplayAds())
        {
            RestorePurchases.SetActive(false);
            RemoveAds.SetActive(false);
        }
    }

    private void OnEnable()
    {
        // OnEnable runs each time the menu is re-enabled, so the camera is reset on every return,
        // not only the first.
        UFEBridgeScript.instance.setCameraToInitialPosition();
    }
    void Update()
    {
        // Escape, which is also the Android back key, quits the app from this menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }


    public void SoundOnOff(bool Enalble)
    {
        // The incoming value is the toggle's muted state, so it is flipped: a checked toggle gives
        // false, which turns sound effects and music off together.
        Enalble = !Enalble;
        UFE.SetSoundFX(Enalble);
        UFE.SetMusic(Enalble);
        ControllerScript.toggleSoundOnOff(Enalble);
    }

    public void exitButton()
    {
        Application.Quit();
    }

    public void quickStartButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
        GameConstants.mode = GameConstants.GameMode.MAP;
        UFE.gameMode = GameMode.MapMode;
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        // If a prefab is assigned on BackgroundMusicController, it is used instead of the
        // Resources copy.
        if (BackgroundMusicController.instance.MapMenus != null)
        {
            Debug.Log("///////////////1");
            Instantiate(BackgroundMusicController.instance.MapMenus);
        }
        else
        {
            Debug.Log("///////////////2");
            Instantiate(Resources.Load("Menus/MapMenu"));
        }

        Destroy(transform.root.gameObject);


    }


    public void GoToCareerModeScreen()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.KnockoutMode;
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }


    public void editPlayerButtonClicked()
    {
        if (BackgroundMusicController.instance.PlayerProfileMenu != null)
        {
            Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
        }
        else
        {
            Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        }
        Destroy(transform.root.gameObject);
    }



    public void settingButtonClicked()
    {
        UFE.StartOptionsScreen();
        Destroy(transform.root.gameObject);
    }

    public void clearAllClicked()
    {
        // Erases every PlayerPrefs key, including the LEVELSUNLOCKED counts that gate battle mode.
        PlayerPrefs.DeleteAll();
    }

    public void RateUsButtonClicked()
    {
        GenericSingletonClass<AnalyticsManager>.Instance.rateus();     
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);

    }
    public void WatchVideoAdsClicked()
    {
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
    public void moreGames()
    {
        GenericSingletonClass<AnalyticsManager>.Instance.moregames();
      
        Application.OpenURL(AdConstants.developerAccountLink);
    }
    public void YoutubeLink()
    {
       
        Application.OpenURL("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
    }

    public void multiEnemiesButtonClicked()
    {
        // The key includes the current player number, so each player unlocks battle mode
        // separately. An absent key reads as 0 and keeps the mode locked.
        if (PlayerPrefs.GetInt("LEVELSUNLOCKED" + GameConstants.getCurrentPlayer(), 0) >= 5)
        {
            HeaderMenuListener.Share.Stage.SetActive(true);
       
            HeaderMenuListener.Share.ObjectsToDisableInFight.SetActive(false);
            if (AdConstants.shouldBannerShowInMatch == 1)
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
            }
            GameConstants.Totalwins = 0;
            GameConstants.PlayFirstTime = true;
            UFE.SetCPU(1, false);
            UFE.SetCPU(2, true);
            UFE.gameMode = GameMode.MultiEnimies;
           
            // Player 14 starts against enemy index 2 and any other player against 1. The value is
            // stored in GameConstants and copied to the bridge before selectEnemy is called.
            if(GameConstants.getCurrentPlayer()==14)
                    {
                GameConstants.enemyIndexUpdate = 2;
                UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
            }
            else
            {
                GameConstants.enemyIndexUpdate = 1;
                UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
            }
            UFEBridgeScript.instance.selectMyPlayer();
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();
            UFEBridgeScript.instance.HeaderMenu.SetActive(false);
            // The stored maximum is loaded, incremented, reported and saved. For example, a stored
            // 3 sends 4 in the InfiniteEnemies event and saves 4, so each start counts as one more
            // level.
            GameConstants.MaximumInfiniteLevelsPlayed = GameConstants.getMaximumInfinteLevelPlayed();
            GameConstants.MaximumInfiniteLevelsPlayed++;
            string key = "InfiniteEnemies";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("InfiniteEnemieslevel", GameConstants.MaximumInfiniteLevelsPlayed);
            UnityEngine.Analytics.Analytics.CustomEvent(key, dictionary);
            GameConstants.saveMaximumInfinteLevelPlayed(GameConstants.MaximumInfiniteLevelsPlayed);
            Debug.Log(GameConstants.MaximumInfiniteLevelsPlayed + "........................KKK");
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(transform.root.gameObject);

        }
        else
        {
            // Below five unlocked levels, the static alert text is set before the dialog prefab is
            // spawned so that the dialog shows this message.
            AlertDialogManager.descriptionText = "You have to first complete 5 levels to unlock the Battle Mode";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }
    public void RestorePurchase()
    {
        IAPGameConstants.IAP_RestorePurchases();
    }
    public void AdsBlock()
    {
        IAPGameConstants.IAP_NoAds();
    }

}
