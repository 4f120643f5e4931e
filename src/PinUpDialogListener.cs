/*
 * Handles a pinned-down dialog that pauses the game on start and clears isPinUp. Stand up sets
 * both pin-up flags and requests a rewarded ad while leaving the dialog open. Close calls
 * DontPinUp on the controls and destroys the root, and global close only destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinUpDialogListener : MonoBehaviour {


    public static PinUpDialogListener Share;

    private GameObject Player1;
    private GameObject Player2;

    void Awake()
    {
        Share = this;
    }

	// Use this for initialization
	void Start () {


        Time.timeScale = 0;

        Player1 = GameObject.Find("Player1");

 

        GameConstants.isPinUp = false;

    }
	
	// Update is called once per frame
	void Update () {
		
	}



     public void StandUp()
    {


        


        AdConstants.currentState = AdConstants.States.OnRewarded;

        GameConstants.PinUpButtonClick = true;

        GameConstants.PinUpCheck = true;
            
         GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();


    }

    public void CloseButton()
    {

         

        ControlsScript.Share1.DontPinUp();

        Destroy(transform.root.gameObject);
    }



    public void GlobalClose()
    {
        Destroy(transform.root.gameObject);
    }
}
