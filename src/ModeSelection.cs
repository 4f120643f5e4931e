/*
 * On start, shows the panel for the current GameConstants mode and hides the others: quick match,
 * sudden death using the tournament panel, or world cup. Any other mode leaves all three panels as
 * they were set in the scene.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{

    // Use this for initialization
    public GameObject quickMode;
    public GameObject tournamentMode;
    public GameObject worldCupMode;
	void Start () {
        if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH)
        {
            tournamentMode.SetActive(false);

            quickMode.SetActive(true);

            worldCupMode.SetActive(false);
        }
        else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
        {
            tournamentMode.SetActive(true);

            quickMode.SetActive(false);

            worldCupMode.SetActive(false);
        }
        else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
        {
            worldCupMode.SetActive(true);

            quickMode.SetActive(false);
            tournamentMode.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
