/*
 * Sound hub reached through the static instance. On start it stops background music and starts the
 * crowd loop. Each play method first checks ControllerScript.isSoundOn and does nothing while
 * sound is off.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {

	
	public AudioSource  crowdSoundBG;
	public AudioSource crowdCheeringVictory;
	
	public AudioSource heartBeatSound;
	
	public AudioClip bellSoundClip;
	public AudioClip[] deathSoundClip;
	
	// Use this for initialization
	
    static SoundEffectManager mInstance = null;
	
    public static SoundEffectManager instance
    {
        get{
            return mInstance;

        }
    }
	
    public void Awake()
    {
        // The first instance claims the slot; any later one destroys its whole GameObject.
        if(mInstance == null){
            mInstance = this;

        } else {
			Debug.Log ("DESTROY");
            Destroy(gameObject);

        }
    }
	
	void Start () {
		BackgroundMusicController.instance.stop();
		playCrowdSoundBG();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void playCrowdSoundBG(){
		if(ControllerScript.isSoundOn()==true){
			crowdSoundBG.Play();
		}
	}
	
	public void stopCrowdSoundBG(){
			crowdSoundBG.Stop();
	}
	
	
	public void playBellSoundClip(){
		if(ControllerScript.isSoundOn()==true){
			GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
		}
	}
	
	public void playCrowdCheeringVictory(){
		if(ControllerScript.isSoundOn()==true){
			crowdCheeringVictory.Play ();
		}
	}	
	
	
	public void playHeartBeatSound(){
		if(ControllerScript.isSoundOn()==true){
			heartBeatSound.Play();
		}
	}
	
	
	public void stopHeartBeatSound(){
		if(ControllerScript.isSoundOn()==true){
			heartBeatSound.Stop();
		}
	}
	
	public void playPlayerDeathSound(){
		if(ControllerScript.isSoundOn()==true){
		// Crowd cheering starts alongside the death clip.
		playCrowdCheeringSound();
		// The int Range excludes the max, so with 3 clips the index is 0, 1 or 2; an empty array
		// makes the indexing fail.
		int rand = Random.Range(0, deathSoundClip.Length );
		GetComponent<AudioSource>().PlayOneShot(deathSoundClip [rand]);
		
		}
	}
	
	
	private void playCrowdCheeringSound(){
		if(ControllerScript.isSoundOn()==true){
			crowdCheeringVictory.Play();
		}
	}
	
}
