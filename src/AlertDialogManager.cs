/*
 * Shows a modal alert whose text and close-button flag come from static fields set before the
 * prefab is instantiated. Awake applies them once and bounces the box in with a scale tween that
 * ignores time scale. Both buttons destroy the whole root object. OK first fires the static
 * confirm event, while close drops the event's subscribers without running them.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour
{

    public static string descriptionText = null;
    public static string coinText;
    public static bool enableCloseButton;
    public Text descriptionLabel;
    public GameObject closeButton;
    public GameObject alertBoxBody;
    public static bool shouldShowCoinWidget;


    // Use this for initialization
    void Awake()
    {
        if (!enableCloseButton)
        {
            // The flag is read only in Awake, so it must be set before instantiation to take
            // effect.
            Destroy(closeButton);
        }

        descriptionLabel.text = descriptionText;
        descriptionLabel.GetComponent<I2.Loc.Localize>().SetTerm(descriptionText);

        iTween.ScaleFrom(alertBoxBody, iTween.Hash(
                    "x", 0,
                    "y", 0,
                    "z", 0,
                    "Time", 0.6f,
                    "ignoretimescale", true,
                    "EaseType", "easeOutBounce"
                ));
    }



    public void closeButtonClicked()
    {
        // The event is static and outlives this dialog, so clearing it here keeps a later dialog's
        // OK from running handlers meant for this one.
        AlertDialogConfirmButtonClicked = null;
        Destroy(transform.root.gameObject);
    }

    public delegate void OnClickEvent();

    public static event OnClickEvent AlertDialogConfirmButtonClicked;
    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        if (AlertDialogConfirmButtonClicked != null)
        {
            // The static event persists across dialogs, so OK, like close, drops the subscribers
            // once they have run.
            AlertDialogConfirmButtonClicked();
            AlertDialogConfirmButtonClicked = null;
        }
        Destroy(transform.root.gameObject);
    }

}
