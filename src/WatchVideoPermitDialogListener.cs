using UnityEngine;
using UnityEngine.UI;

public class WatchVideoPermitDialogListener : MonoBehaviour
{

    public static WatchVideoPermitDialogListener share;
    // Use this for initialization
    void Awake()
    {
        share = this;
    }

    void Start()
    { }

    // Update is called once per frame
    void Update()
    { }


    public void NobuttonClicked()
    {
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// The dialog closes whether or not a UI object exists to start the video.
    /// </summary>
    public void YesbuttonClicked()
    {

        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        if (tempObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        Destroy(transform.root.gameObject);
    }


}
