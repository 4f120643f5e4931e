/*
 * When the lost dialog's video option is chosen, sets the ad state to rewarded and calls
 * ChangeState on the AdController of the object tagged UI, doing nothing if that object is absent.
 */
using UnityEngine;
using UnityEngine.UI;

public class LostDialogListner : MonoBehaviour
{

    // Use this for initialization
    void Start()
    { }

    // Update is called once per frame
    void Update()
    { }

    public void WatchVideoAdsClicked()
    {
        Debug.Log("Watch Video Ad");
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        if (tempObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
}
