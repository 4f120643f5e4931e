/*
 * Keeps one tournament object across scene loads and creates it only in tournament mode. On
 * creation it picks a random opponent into ControllerScript.team2. That pick rejects team1 and any
 * team already in arrayOfTeams, which records each pick.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
    private static TorunametManagerScript mInstance;
    public static int depthOfTournament=3;
    private ArrayList arrayOfTeams;
    public int tournamentProgressStatus=1;

    public static TorunametManagerScript instance
    {
        get
        {
            if (mInstance == null)
            {
                Debug.Log("Instance is null");
            }
            return mInstance;

        }
    }
	// Use this for initialization

    public void Awake()
    {
        // Outside tournament mode the object removes itself before claiming the slot, so instance
        // stays null and its getter logs.
        if (ControllerScript.isTorunament == false)
        {
            Destroy(gameObject);
            return;
        }
        if (mInstance == null)
        {
            mInstance = this;
            arrayOfTeams = new ArrayList();
            Debug.Log("DontDestroyOnLoad");
            DontDestroyOnLoad(gameObject);
            selectRandomTeamsForTournament();
        }
        else
        {
            Debug.Log("DESTROY");
            Destroy(gameObject);

        }
    }
    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void selectRandomTeamsForTournament() {
        string[] arrayOfFootballTeams = ControllerScript.getArrayOfTeams();
        // Only indices 0 to 8 are drawn, since the int Range excludes 9, whatever the array
        // length.
        int rand = Random.Range(0, 9);
        string randomEnemyCountry = arrayOfFootballTeams[rand];
        if (!arrayOfTeams.Contains(randomEnemyCountry) && !randomEnemyCountry.Equals(ControllerScript.team1))
        {
            arrayOfTeams.Add(randomEnemyCountry);
            ControllerScript.team2 = randomEnemyCountry;
            Debug.Log(ControllerScript.team1 + " VS " + ControllerScript.team2);
        }
        else {
            // Redraws by recursion until a fresh team comes up.
            selectRandomTeamsForTournament();
        }
        }
    }
