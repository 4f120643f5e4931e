using UnityEngine;

/// <summary>
/// On the main camera. Clearing it drops what the cut-scene camera followed before, so a new
/// cut-scene starts from the camera's own place.
/// </summary>
public class Camraycast : MonoBehaviour {

	public static Camraycast Share;

	void Awake() {
		Share = this;
	}

	public void raycastClearCamera() {
		GetComponent<CutSceneCamera> ().target = null;
	}
}
