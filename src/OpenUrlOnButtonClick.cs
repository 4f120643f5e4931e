/*
 * Opens a store page for androidURL when an OnClick message arrives.
 */
using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {
	public string appleId;
	public string androidURL;
	
	void OnClick(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + androidURL);
	
	}
}
