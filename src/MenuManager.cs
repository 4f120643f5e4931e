/*
 * On Start, instantiates a menu prefab chosen by the static state set before this scene loads.
 * With no saved player name, the main-menu and fallback branches show the profile menu and destroy
 * this root instead. The world cup branch picks the group stage or the knockouts by the knockout
 * match counter. The sudden death and world cup branches also switch the ad controller to its main
 * menu state when a UI-tagged object exists.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{

    public enum MenuState
    {
        MAIN_MENU, LANGUAGE_MENU, PLAYER_CUSTOM_MENU, PLAYER_GYM_MENU,
        PLAYER_POSTCUSTOM_MENU, INSUFFICIENT_COIN_MENU, MAP_MENU, FIGHT_MENU,
        TOURNAMENT_MENU, SUDDEN_DEATH_MENU, VERSUS_MENU, CUSTOMIZE_MENU,
        WORLDCUP_MENU, SELECTION_MENU, WCKNOCKOUTS, CAREER_MENU, UNLOCK_CARD_MENU
    };
    /// <summary>
    /// Being static, it keeps its value across scene loads and defaults to MAIN_MENU, the first
    /// enum value.
    /// </summary>
    public static MenuState state;

    public enum SubMenuState { VERSUS, MAIN_MENU, CUSTOM_PLAYER, POST_CUSTOM, STORE, GYM };
    public static SubMenuState subState;

    // Use this for initialization
    void Start()
    {
        Debug.Log("........ 1st time played  ");
        if (state == MenuState.MAIN_MENU)
        {
            Debug.Log("........ 1st time played  ");
            // An empty stored player name leads to the profile menu rather than the main menu.
            if (GameConstants.getPlayerName() == string.Empty)
            {
                Debug.Log("........ 1st time played  ");





                // A profile prefab cached on the music controller is preferred; otherwise one is
                // loaded from Resources.
                if (BackgroundMusicController.instance.PlayerProfileMenu != null)
                {
                    Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
                    Debug.Log("........ 1st time played  ");
                }
                else
                {
                    Debug.Log("........ 1st time played  ");
                    Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
                }

                // Only the no-name paths destroy this root after spawning; the other branches
                // leave it in place.
                Destroy(transform.root.gameObject);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MainMenu"));
            }
        }
        else if (state == MenuState.SUDDEN_DEATH_MENU)
        {
            Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
            GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
            if (tempObject != null)
            {
                // The ad state changes only when a UI-tagged object is found, so scenes without
                // one skip it.
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
        }
        else if (state == MenuState.WORLDCUP_MENU)
        {
            //divide worldcup group and knockouts
            if (GameConstants.wcknockoutMatch == 0)
            {
                // A knockout match count of zero opens the group stage; any other value opens the
                // knockouts.
                Instantiate(Resources.Load("Menus/wcGroupStage"));
            }
            else
            {
                Instantiate(Resources.Load("Menus/wcKnockOuts"));
            }

            GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
            if (tempObject != null)
            {
                AdConstants.currentState = AdConstants.States.OnMainMenu;
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            }
        }
        else if (state == MenuState.PLAYER_POSTCUSTOM_MENU)
        {
            Instantiate(Resources.Load("Menus/PostCustomizationMenu"));
        }
        else if (state == MenuState.PLAYER_GYM_MENU)
        {
            Instantiate(Resources.Load("Menus/PlayerGymMenu"));
        }
        else if (state == MenuState.CAREER_MENU)
        {
            Instantiate(Resources.Load("Menus/CareerMenu"));
        }
        else if (state == MenuState.VERSUS_MENU)
        {
            Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
        }
        else if (state == MenuState.WCKNOCKOUTS)
        {
            Instantiate(Resources.Load("Menus/wcKnockOuts"));
        }

        else if (state == MenuState.LANGUAGE_MENU)
        {
            // The language menu reuses the profile menu but, unlike the no-name path, keeps this
            // root alive.
            if (BackgroundMusicController.instance.PlayerProfileMenu != null)
            {
                Debug.Log("........ 1st time played  ");
                Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
            }
            else
            {
                Debug.Log("........ 1st time played  ");
                Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
            }
        }
        else
        {
            // Every state not handled above, such as TOURNAMENT_MENU, MAP_MENU or FIGHT_MENU, gets
            // the same handling as MAIN_MENU.
            Debug.Log("........ 1st time played  ");
            if (GameConstants.getPlayerName() == string.Empty)
            {
                Debug.Log("........ 1st time played  ");





                if (BackgroundMusicController.instance.PlayerProfileMenu != null)
                {
                    Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
                    Debug.Log("........ 1st time played  ");
                }
                else
                {
                    Debug.Log("........ 1st time played  ");
                    Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
                }

                Destroy(transform.root.gameObject);
            }
            else
            {
                Instantiate(Resources.Load("Menus/MainMenu"));
            }
        }
    }


}
