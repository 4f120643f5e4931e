using UnityEngine;
using UnityEngine.UI;

public class KnockoutManager : MonoBehaviour
{
    public GameObject resumeBtn;
    public GameObject quitBtn;
    public GameObject nextLevelBtn;
    // Use this for initialization
    void Start()
    {

        // Next level only appears for a player win. Enemy index 8, the ladder's last, ends the run,
        // leaving only quit.
        if (UFEBridgeScript.instance.winnerName != GameConstants.getPlayerName())
        {
            nextLevelBtn.SetActive(false);
        }
        else if (UFEBridgeScript.instance.enemyIndex != 8)
        {
            nextLevelBtn.SetActive(true);
            quitBtn.SetActive(false);
        }
        else
        {
            nextLevelBtn.SetActive(false);
            quitBtn.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void restartBtnClicked()
    {
    }

    public void playNextLevelBtnClicked()
    {
        // The next enemy comes from the saved knockout match number, not from enemyIndex + 1.
        UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber();
        UFEBridgeScript.instance.GoToKnockoutModeScreen();
        Destroy(transform.root.gameObject);
    }
    public void quitBtnClicked()
    {
        UFEBridgeScript.instance.mainMenuCalled();
        Destroy(transform.root.gameObject);
    }

}
