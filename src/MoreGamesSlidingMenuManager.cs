/*
 * A sliding side menu that the knob toggles. Opening pauses time, shows a transparent background
 * and bounces the panel in; the extra buttons appear only when that tween completes. Closing hides
 * the buttons, restarts time and slides the panel back. In the named football scene, the tagged
 * joystick is hidden while the menu is open.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour {
	
	public GameObject slidingBackground;
	
	public GameObject transparentBackgroudImage;
	
	public GameObject facebookButton;
	public GameObject rateUsButton;
	private bool isMenuOpen;
	private GameObject joystick;
	
	// Use this for initialization
	void Awake(){
		
		Debug.Log ("--->>> " +  Application.loadedLevelName);
		// joystick is looked up only in this scene, and each later use of it is guarded by the
		// same check.
		if( Application.loadedLevelName.Equals("Football_Match")  ){
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		}
		
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		
		// Closing here also sets timeScale to 1 at scene start.
		closeSlidingMenu(true);
	}
	
	
	void Start () {
	}
	
	public void knobArrowButtonClicked(){
		if(isMenuOpen){
			closeSlidingMenu(true);
		} else {
			openSlidingMenu(true);
		}
	}
	
	public void facebookButtonClicked(){
	}
	
	public void rateusButtonClicked(){
		ControllerScript.hasUserRatedApp();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.basketball.league");
	}
	
	private void openSlidingMenu(bool animated){
		Time.timeScale = 0;
		isMenuOpen = true;
		
		transparentBackgroudImage.SetActive(true);
		
		float animationTime = 0.7f;
		if(animated==false) animationTime = 0.0f;
		
		// ignoretimescale keeps the tween running while time is paused; when the tween ends,
		// iTween calls displayOtherButtons by name on this object.
		iTween.MoveTo(slidingBackground, iTween.Hash("x", 28.18f, "y", 0, "z", 0, "Time", animationTime, "isLocal", true, "EaseType", "easeOutBounce", "oncomplete", "displayOtherButtons", "oncompletetarget", gameObject, "ignoretimescale", true));
		
		if( Application.loadedLevelName.Equals("Football_Match")  ){
			joystick.SetActive(false);
		}	
	}
	
	private void closeSlidingMenu(bool animated){
		Time.timeScale = 1;
		isMenuOpen = false;
		
		transparentBackgroudImage.SetActive(false);
		
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		
		float animationTime = 0.7f;
		if(animated==false) animationTime = 0.0f;
		
		iTween.MoveTo(slidingBackground, iTween.Hash("x", -334.9f, "y", 0, "z", 0, "Time", animationTime, "isLocal", true, "EaseType", "easeOutBounce", "ignoretimescale", true));
		
		if( Application.loadedLevelName.Equals("Football_Match")  ){
			joystick.SetActive(true);
		}
	}
	
	private void displayOtherButtons(){
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);
		
		// Each button grows from zero scale to its set scale over 0.6 s.
		iTween.ScaleFrom(facebookButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
		iTween.ScaleFrom( rateUsButton, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "isLocal", true, "ignoretimescale", true));
		
	}

	
	void onDestroy(){

		if( Application.loadedLevelName.Equals("Football_Match")  ){
			joystick.SetActive(true);
		}	
	}
}
