/*
 * Unlocks the first level, clears the lock on each unlocked level, shows the image of the last
 * unlocked one and scrolls the list toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapManger : MonoBehaviour {


    public GameObject[] Levels;
    public GameObject[] Locks;
    public GameObject[] images;
    int number = 0;
    public ScrollRect scrolRect;
    public float ScrolValue = 0;
    bool Scroll = true;

    void Start()
    {GameConstants.unlockItem("Level_1");
        for(int i = 0; i < Levels.Length; i++)
        {
            if(GameConstants.isItemUnlocked("Level_" + (i+1).ToString()))
            {
                Locks[i].SetActive(false);
                number = i;
                // With 10 levels and 3 unlocked, the scroll target becomes 0.3.
                ScrolValue = ScrolValue + 1.0f/ (float)Levels.Length;
            }
        }
        for (int i = 0; i < images.Length; i++)
        {
            images[i].SetActive(false);
        }
        images[number].SetActive(true);
    }

    private void FixedUpdate()
    {
// Scrolling stops 0.05 short of the target, and once Scroll is false it does not restart.
if(((scrolRect.horizontalNormalizedPosition)< (ScrolValue-0.05f)) && Scroll == true)
        {
            scrolRect.horizontalNormalizedPosition += 0.010f + Time.deltaTime / 2;


        }
        else
            Scroll = false;
    }
}
