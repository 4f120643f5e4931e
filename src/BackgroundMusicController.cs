using UnityEngine;

/// <summary>
/// Menu music, kept across scene loads. It plays only while sound is on. The optional menu prefabs
/// take precedence over the ones in Resources.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	private static BackgroundMusicController mInstance = null;

	public GameObject MapMenus;
	public GameObject PlayerProfileMenu;

	public static BackgroundMusicController instance {
		get {
			return mInstance;
		}
	}

	void Awake() {
		// The first instance survives scene loads. Later copies destroy themselves.
		if (mInstance == null) {
			mInstance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy (this.gameObject);
		}
	}

	void Start() {
		play ();
	}

	public void play() {
		if (ControllerScript.isSoundOn ()) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	public void stop() {
		GetComponent<AudioSource> ().Stop ();
	}
}
