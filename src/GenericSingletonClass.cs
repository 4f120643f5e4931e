using UnityEngine;

/// <summary>
/// Instance is the one T, made on first use and kept across scene loads.
/// </summary>
public class GenericSingletonClass<T> : MonoBehaviour where T : Component, new() {

	private static T mInstance;

	public static T Instance {
		get {
			if (mInstance == null) {
				GameObject holder = new GameObject (typeof(T).Name);
				DontDestroyOnLoad (holder);
				mInstance = holder.AddComponent<T> ();
			}
			return mInstance;
		}
	}
}
