using UnityEngine;

/// <summary>
/// While enabled, the camera keeps offset away from target.
/// </summary>
public class CutSceneCamera : MonoBehaviour {

	public Transform target;
	public Vector3 offset = new Vector3 (0f, 1.5f, -4f);

	void Update() {
		if (target != null) {
			transform.position = target.position + offset;
		}
	}
}
