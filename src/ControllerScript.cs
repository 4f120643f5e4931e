using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The two teams of a match, the sound setting and the way back to the menu scene.
/// </summary>
public class ControllerScript {

	public static string team1 = string.Empty;
	public static string team2 = string.Empty;
	public static bool isTorunament = false;

	public static string[] getArrayOfTeams() {
		return new string[] { "USA", "MEX", "HON", "CRC", "COL", "ECU", "BRA", "CHI", "URU", "ARG", "ALG", "GHA", "NGA", "CIV", "CMR", "AUS",
			"IRN", "JPN", "KOR", "RUS", "ENG", "NED", "GER", "BEL", "FRA", "SUI", "CRO", "BIH", "ESP", "POR", "ITA", "GRE" };
	}

	public static bool hasUserRatedApp() {
		return PlayerPrefs.GetInt ("userRatedApp", 0) == 1;
	}

	public static bool isSoundOn() {
		return PlayerPrefs.GetInt ("soundOn", 1) == 1;
	}

	/// <summary>
	/// Saves the setting and starts or stops the menu music with it.
	/// </summary>
	public static void toggleSoundOnOff(bool soundOn) {
		PlayerPrefs.SetInt ("soundOn", soundOn ? 1 : 0);
		PlayerPrefs.Save ();
		if (soundOn) {
			BackgroundMusicController.instance.play ();
		} else {
			BackgroundMusicController.instance.stop ();
		}
	}

	public static void LoadMainMenuScene() {
		SceneManager.LoadScene ("MainMenu");
	}
}
