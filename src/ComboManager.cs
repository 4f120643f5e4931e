/*
 * Finds child objects named ComboButton under the object tagged ComboButton, stores them in an
 * array and hides them, then watches player 1's gauge each frame. When the gauge becomes exactly
 * full, one randomly chosen button is shown. When the gauge drops again, a coroutine resets the
 * slider, hides that button and re-arms. SliderCheck and ButtonCheck alternate so each full-gauge
 * period triggers only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ComboManager : MonoBehaviour
{

    public GameObject CFinputButtons;
    public Slider ComboSlider;
    public bool SliderCheck;
    public bool ButtonCheck;
    /// <summary>
    /// Index of the button currently shown: Combo sets it and DisableCombo hides the same index.
    /// </summary>
    int randomenumber;

    public static ComboManager Share;
    float CurrentGauge;

    public GameObject CFButtons;
    public GameObject[] ComboButtons;
    int comboindex = 0;

    void Awake()
    {
        randomenumber = 5;
        Share = this;
    }
    void Start()
    {
        StartCoroutine("INIT");
    }
    public IEnumerator INIT()
    {
        yield return new WaitForSeconds(0f);
        ComboSlider.value = 0;
        CFButtons = GameObject.FindGameObjectWithTag("ComboButton");
        foreach (Transform child in CFButtons.transform)
        {
            if(child.transform.name == "ComboButton")
            {
                // ComboButtons must already be sized to hold every matching child, and comboindex
                // is never reset.
                ComboButtons[comboindex]= child.gameObject;
                comboindex++;
            }
        }

        SliderCheck = true;
        yield return new WaitForSeconds(0.2f);
        foreach (GameObject i in ComboButtons)
        {
            i.SetActive(false);
        }


    }
    // Update is called once per frame
    void Update()
    {
        CurrentGauge = ((UFE.config.player1Character.currentGaugePoints / UFE.config.player1Character.maxGaugePoints));

        if (CurrentGauge == 1 )
        {
            if (SliderCheck == true)
            {
                Combo();
                SliderCheck = false;
                ButtonCheck = true;
            }

          
           
        }
        else if( ButtonCheck == true)
        {
            StartCoroutine("DisableCombo");
            ButtonCheck = false;
        }
    }
    public void Combo()
    {
        // Integer Range excludes the upper bound, so this picks 1 to 6: index 0 is never shown and
        // the array needs at least 7 entries.
        randomenumber = UnityEngine.Random.Range(1, 7);
        ComboButtons[randomenumber].SetActive(true);
       
    }
    public IEnumerator DisableCombo()
    {
        yield return new WaitForSeconds(0f);
        ComboSlider.value = 0;
        ComboButtons[randomenumber].SetActive(false);
        SliderCheck = true;
    }
    private void FixedUpdate()
    {

    }
}
