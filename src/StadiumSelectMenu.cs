using UnityEngine;
using UFE3D;

public class StadiumSelectMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    { }

    // Update is called once per frame
    void Update()
    { }

    /// <summary>
    /// Opens the fight menu, then removes this menu's whole root.
    /// </summary>
    public void fightButtonClicked()
    {
        UFEBridgeScript.instance.fightMenuCalled();
        Destroy(transform.root.gameObject);
    }
}
