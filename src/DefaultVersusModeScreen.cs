using UnityEngine;
using UFE3D;

/// <summary>
/// Versus mode screen: keyboard or controller navigation plus optional music and a load sound when
/// shown.
/// </summary>
public class DefaultVersusModeScreen : VersusModeScreen
{
	#region Public Variables
	public AudioClip onLoadSound,
					 music,
					 selectSound,
					 cancelSound,
					 moveCursorSound;
	
	public bool stopPreviousSoundEffectsOnLoad = false; // Use this property to ensure only UFE6 and your own sound effects are playing while playing UFE's sounds.
	public float delayBeforePlayingMusic = 0.1f;
	#endregion
		
		
	#region Framework Functions

	// Use DoFixedUpdate instead of FixedUpdate in your screen files to avoid errors if you are executing code before the screen is actually shown.
	public override void DoFixedUpdate(){
		base.DoFixedUpdate();
		
		// Display a default navigation system (down, up and enter) for this screen.
		this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
	}

	public override void OnShow(){
		base.OnShow();
		// Highlighting the first selectable gives the default navigation a starting point.
		this.HighlightOption(this.FindFirstSelectable(), null);
		
		// Playing a custom music.
		if(music != null){
			UFE.DelayLocalAction(delegate() {
				UFE.PlayMusic(music);
			}, delayBeforePlayingMusic);
		}
		
		// Stopping all previous sound effects, if needed.
		if(stopPreviousSoundEffectsOnLoad){
			UFE.StopSounds();
		}
		
		// Playing a custom sound when this screen is shown.
		if(onLoadSound != null){
			UFE.DelayLocalAction(delegate() {
				UFE.PlaySound(onLoadSound);
			}, delayBeforePlayingMusic);
		}
	}
	#endregion
}
