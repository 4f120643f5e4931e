using UnityEngine;

/// <summary>
/// Sits beside EnemyInstantiationScript and plays the idle animation of the opponent model it
/// placed as its last child.
/// </summary>
public class OpponentAnimationScript : MonoBehaviour {

	void playIdleAnimation () {
		transform.GetChild (transform.childCount - 1).GetComponent<Animator> ().Play ("Idle");
	}
}
