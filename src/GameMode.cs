/*
 * Holds static tournament state: the current match number, a total of four matches and the list of
 * picked opponents. Random selection fills that list with distinct opponents other than team1,
 * retrying recursively until it holds tournamentTotalMatches entries. Quitting clears the list and
 * resets the match number. The title and skill helpers index fixed four-entry arrays, so the match
 * number must be 0 to 3.
 */
using System.Collections;
using UnityEngine;

public class GameModeManager : MonoBehaviour
{

    public enum GameMode { QUICK_MATCH, TOURNAMENT, WORLDCUP, LEAGUE, SUDDEN_DEATH, QUARTERFINAL, WCKNOCKOUTS, MAP }
    public static GameMode mode;
    public static int tournamentMatchNumber = 0;
    public static int tournamentTotalMatches = 4;

    public static ArrayList tornamentPlayingTeams = new ArrayList();

    public static string tournamentMatchTitle(int matchNumber)
    {
        string[] titleArray = { "Qualifying", "First Round", "Semi Final", "Final" };
        return titleArray[matchNumber];
    }

    public static string tournamentTeamsSkillLevelPercentage(int matchNumber)
    {
        int[] levelMinPercentage = { 60, 70, 80, 90 };
        // Integer Random.Range(0, 9) excludes 9, so match 2 yields 80 plus 0 to 8, e.g. "83%".
        return string.Empty + (levelMinPercentage[matchNumber] + UnityEngine.Random.Range(0, 9)) + "%";
    }

    public static void tournamentRandomTeamSelection()
    {
        if (tornamentPlayingTeams == null)
        {
            tornamentPlayingTeams = new ArrayList();
        }
        string[] arrayOfTeams = ControllerScript.getArrayOfTeams();
        // Only the first nine teams, indices 0 to 8, can ever be drawn.
        int randNumber = UnityEngine.Random.Range(0, 9);
        string opponentTeam = arrayOfTeams[randNumber];
        if (!tornamentPlayingTeams.Contains(opponentTeam) && !opponentTeam.Equals(ControllerScript.team1)
           )
        {
            tornamentPlayingTeams.Add(opponentTeam);

            Debug.Log(ControllerScript.team1 + " VS " + opponentTeam);
            if (tornamentPlayingTeams.Count < tournamentTotalMatches)
            {
                tournamentRandomTeamSelection();
            }

        }
        else
        {
            // A duplicate or the player's own team triggers another draw without adding anything.
            tournamentRandomTeamSelection();
        }

    }

    public static void tournamentQuitAndResetStaticVariables()
    {
        tornamentPlayingTeams.Clear();
        tournamentMatchNumber = 0;
    }

}
