/*
 * Runs as a persistent singleton that tracks the current map and country selection and stores
 * progress in PlayerPrefs. The stored values are the chosen own team, the highest unlocked map,
 * the highest unlocked country per map and the best stars per country. Continents 0 to 5 map to
 * fixed lists of team codes. Reset and unlock-all both walk those lists to delete or fill every
 * key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UFE3D;


public class LevelSelectionManager : MonoBehaviour
{

    public static LevelSelectionManager instance
    {
        get
        {
            return mInstance;
        }
    }

    private static LevelSelectionManager mInstance = null;

    [HideInInspector]
    public int selectedMapNumber;

    [HideInInspector]
    public int selectedCountryNumber;

    [HideInInspector]
    public string selectedOponentCountry = string.Empty;

    [HideInInspector]
    public string selectedOwnCountry = string.Empty;

    [HideInInspector]
    public int totalNumberOfMaps = 5;

    public void Awake()
    {
        // The first instance survives scene loads and any later copy destroys itself, so instance
        // keeps pointing at the first one.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }


    // Use this for initialization
    void Start()
    {
        // Restores the saved team, which is empty when none has been stored.
        selectedOwnCountry = selectedOwnTeam();
    }

    public string[] teamsForContinent(int continent)
    {
        switch (continent)
        {
            case 0:
                return new string[] { "USA", "MEX" };
            case 1:
                return new string[] { "HON", "CRC", "COL", "ECU", "BRA", "CHI", "URU", "ARG" };
            case 2:
                return new string[] { "ALG", "GHA", "NGA", "CIV", "CMR" };
            case 3:
                return new string[] { "AUS" };
            case 4:
                return new string[] { "IRN", "JPN", "KOR" };
            case 5:
                return new string[] { "RUS", "ENG", "NED", "GER", "BEL", "FRA", "SUI", "CRO", "BIH", "ESP", "POR", "ITA", "GRE" };
            default:
                // Any other index returns a two-entry array of empty strings rather than null.
                return new string[] { string.Empty, string.Empty };


        }

    }

    #region selection
    public string selectedOwnTeam()
    {
        return PlayerPrefs.GetString("SELECTED_OWN_TEAM", string.Empty);
    }

    public void setSelectedOwnTeam(string teamName)
    {
        PlayerPrefs.SetString("SELECTED_OWN_TEAM", teamName);
        PlayerPrefs.Save();

    }
    #endregion


    #region unlocking

    public int highestUnlockedMap()
    {
        return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_MAP", 0);
    }

    public void setHighestUnlockedMap(int mapNumber)
    {
        PlayerPrefs.SetInt("HIGHEST_UNLOCKED_MAP", mapNumber);
        PlayerPrefs.Save();
    }

    public int highestUnlockedCountryForMap(int mapNumber)
    {
        // The key is built per map, e.g. map 2 reads HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_2, with 0
        // when unset.
        return PlayerPrefs.GetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, 0);

    }
    public void setHighestUnlockedCountryForMap(int mapNumber, int countryNumber)
    {
        PlayerPrefs.SetInt("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + mapNumber, countryNumber);
        PlayerPrefs.Save();

    }

    public int getStarsForCountry(string countryName)
    {
        return PlayerPrefs.GetInt("STARS_" + countryName, 0);
    }

    public void setStarsForCountry(string countryName, int stars)
    {
        int tempStar = getStarsForCountry(countryName);
        // Stars only ever rise: storing 2 over a saved 3 is ignored. No Save is called here, so
        // the write relies on a later PlayerPrefs.Save.
        if (stars > tempStar)
        {
            PlayerPrefs.SetInt("STARS_" + countryName, stars);
        }
    }
    #endregion

    #region resetLevel
    public void resetLevelData()
    {

        instance.selectedOwnCountry = string.Empty;
        instance.selectedOponentCountry = string.Empty;

        PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_MAP");
        PlayerPrefs.DeleteKey("SELECTED_OWN_TEAM");
        // For continents 0 to 5, deletes each map's unlock key and the stars of every team listed
        // for it; nothing in this method calls Save.
        for (int continent = 0; continent < 6; continent++)
        {

            PlayerPrefs.DeleteKey("HIGHEST_UNLOCKED_COUNTRY_FOR_MAP_" + continent);
            string[] teams = teamsForContinent(continent);
            for (int team = 0; team < teams.Length; team++)
            {
                PlayerPrefs.DeleteKey("STARS_" + teams[team]);

            }
        }
    }
    #endregion

    public void unlockAllItems()
    {

        setHighestUnlockedMap(5);

        for (int continent = 0; continent < 6; continent++)
        {

            string[] teams = teamsForContinent(continent);
            // Each map unlocks up to its last team index, e.g. continent 1 with eight teams stores
            // 7.
            setHighestUnlockedCountryForMap(continent, teams.Length - 1);
            for (int team = 0; team < teams.Length; team++)
            {
                // Going through setStarsForCountry means stars are only raised, and the Save after
                // the loops persists them.
                setStarsForCountry(teams[team], 3);

            }
        }
        PlayerPrefs.Save();
    }
}
