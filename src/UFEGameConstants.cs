using UnityEngine;

/// <summary>
/// Knockout progress: the number of the next knockout match, saved.
/// </summary>
public class UFEGameConstants {

	public static int getKnockoutMatchNumber() {
		return PlayerPrefs.GetInt ("KnockoutMatchNumber", 0);
	}

	public static void setKnockoutMatchNumber(int matchNumber) {
		PlayerPrefs.SetInt ("KnockoutMatchNumber", matchNumber);
		PlayerPrefs.Save ();
	}
}
