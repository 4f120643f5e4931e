/*
 * Pauses the game with timeScale 0 on start and switches ads to the half summary state when a
 * UI-tagged object exists. OK restores timeScale 1 and destroys the dialog root.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoundAlertDialoge : MonoBehaviour
{


    public static string Roundtext;

    public Text Roundalert;
    // Use this for initialization

    private void Start()
    {
        Time.timeScale = 0;
        GameObject tempObject = GameObject.FindGameObjectWithTag("UI");
        if (tempObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OkButton()
    {

        Time.timeScale = 1;
        Destroy(transform.root.gameObject);
    }


}
