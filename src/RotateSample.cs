using UnityEngine;

public class RotateSample : MonoBehaviour {

	public float x;	// rotation for x axis
	public float y;	// rotation for y axis
	public float z; // rotation for z axis
	public float Delay;
	public float TimeCompletion;
	public string EaseType;
	public string loopType;

	// Use this for initialization
	void Start () {
		// Rotates to the given angles in degrees. EaseType and loopType must be iTween type names.
		iTween.RotateTo (gameObject, iTween.Hash ("x", x, "y",y , "z", z, "easeType", EaseType, "loopType", loopType,"delay", Delay,"time",TimeCompletion));
	}
}
