using UnityEngine;

public class DestroySelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the object in its first Start, so anything it carries exists only until then.
		Destroy (this.gameObject);
	}

	// Update is called once per frame
	void Update() {
	
	}
}
