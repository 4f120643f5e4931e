/*
 * Runs a short warm-up intro. It hides the resume button, the tagged controller buttons and the
 * victories display. After 0.3 s it loads the enemy's player prefab, places and tweens it, and
 * plays its entry animation. A timed Invoke then either pauses for an ad state or restores the
 * hidden UI and destroys this menu's root object; on the ad path, ResumePlay does that teardown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;					//provides C# generic types and interfaces like List<>, Dictionar<> etc


public class MiniWarmUpMenuListener : MonoBehaviour {
    public GameObject Player;
    public GameObject PlayerPosition;
    public GameObject ParticlePosition;
    public GameObject ResumeButton;
    public GameObject ParticleEffect;
    public static MiniWarmUpMenuListener Share;
    private Camera mainCamera;

    void Awake()
    {
    }

	// Use this for initialization
	void Start () {
       ResumeButton.SetActive(false);
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            // Stored in the static CFButtons so the teardown methods can show it again.
            GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
            GameConstants.CFButtons.SetActive(false);
        }
        DefaultBattleGUI.Share.victories.SetActive(false);
        
      	
      StartCoroutine(Delay());

    }
	
	// Update is called once per frame
	void Update () {
	
	}
   
      IEnumerator Delay()
    {
        yield return new WaitForSeconds(.3f);
        Player = Instantiate(Resources.Load("Players/" + UFEBridgeScript.instance.enemyIndex)) as GameObject;
        Player.transform.parent = PlayerPosition.transform;
     	Player.transform.localPosition =new Vector3(0.0f,0.0f,0.0f);
        Player.transform.localRotation =Quaternion.Euler(0.0f,-270f,0.0f);
        		iTween.MoveTo(Player.gameObject, iTween.Hash("y", 0f, "time", 0.8f));
    	
    	Animator Anim =Player.GetComponent<Animator>();
    	// The prefab's controller is swapped for a shared one before the Entry state plays.
    	Anim.runtimeAnimatorController =Resources.Load("Players/Karatte")as RuntimeAnimatorController;
        Anim.Play("Entry");

            // Win counts of 0, 3, 6 and so on take the ad path after 3.5 s; 4 wins calls StartGame
            // after 4 s.
            if (GameConstants.Totalwins%3==0)
            {
                Invoke("StratGameonAdd", 3.5f);
            }
            else
            {
                Invoke("StartGame", 4.0f);
            }


    }

    void StratGameonAdd()
    {
        ResumeButton.SetActive(true);
        // Time stays frozen until ResumePlay restores timeScale.
        Time.timeScale = 0;
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null)
        {
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    void StartGame()
    {
          

        // Both teardowns undo what Start hid and then destroy the whole menu hierarchy, this
        // component included.
        Destroy ( Player);
        if (GameConstants.CFButtons != null)
        {
            GameConstants.CFButtons.SetActive(true);
        }
        DefaultBattleGUI.Share.victories.SetActive(true);

        Destroy ( this.transform.root.gameObject);
    }

    public void ResumePlay()
    {
         Time.timeScale = 1;
        
        Destroy(Player);
        if (GameConstants.CFButtons != null)
        {
            GameConstants.CFButtons.SetActive(true);
        }
        DefaultBattleGUI.Share.victories.SetActive(true);

        Destroy(this.transform.root.gameObject);
    }

   

}
