/*
 * Shows the static descriptionText, set before instantiation, as both the localization term and
 * the plain label text; OK destroys the root.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnockoutSummaryManager : MonoBehaviour
{

    public Text descriptionLabel;
    public static string descriptionText;

    private void Awake()
    {
        descriptionLabel.GetComponent<I2.Loc.Localize>().SetTerm(descriptionText);

        descriptionLabel.text = descriptionText;
    }

    public void closeButtonClicked()
    {

    }
    public void okButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }
}
