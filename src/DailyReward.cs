using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// This component holds date fields but does nothing with them yet.
/// </summary>
public class DailyReward : MonoBehaviour {

  
    bool challengeAccepted;

    string stringDate;
    string stringNextDate;
    

    DateTime nextDate;
    DateTime oldDate;
    DateTime newDate;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
