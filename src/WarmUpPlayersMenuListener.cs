/*
 * Plays the pre-fight intro. Start raises the fighters to four times scale, points the cut-scene
 * camera at player one's hips and starts WarmupPlayer1, which walks player one across and then
 * chains into WarmupPlayer2. That coroutine repeats the walk for player two, lines both fighters
 * up with random warm-up blends and schedules StartGame ten seconds later. StartGame hands off to
 * the fight or to story mode and destroys the menu and both players.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UFE3D;
using UnityEngine.SceneManagement;

public class WarmUpPlayersMenuListener : MonoBehaviour
{

    public GameObject player1;
    public GameObject DoorPosition;
    public GameObject WalkEndPosition;

    public GameObject player2;

    public Text player1Name;
    public Text player2Name;

    public Camera mainCamera;
    public GameObject mainCamera2;

    public GameObject Ring;

    public GameObject Ropes;

    public GameObject mainCamera1;

    public GameObject Stage;

    public GameObject Button2;
    public GameObject Button1;

    private Animator animatorP1;
    private Animator animatorP2;
    /// <summary>
    /// Assigned in Awake, so the latest instance overwrites any earlier one.
    /// </summary>
    public static WarmUpPlayersMenuListener Share;
    void Awake()
    {

        Share = this;
    }


    // Use this for initialization
    void Start()
    {

        HeaderMenuListener.Share.ObjectsToDisableInFight.SetActive(true);
        Stage = GameObject.FindGameObjectWithTag("Stage");
        // The stage sits lower during the walk-ins and is raised to y -0.8 for the fight, both at
        // the end of WarmupPlayer2 and in StartGame.
        Stage.transform.position = new Vector3(0f, -3.2f, 0f);


        Stage.transform.rotation = Quaternion.Euler(0, 0, 0);




        Camraycast.Share.raycastClearCamera();
        UFE.PlayMusic(UFE.config.stages[0].music);

        mainCamera2.gameObject.SetActive(false);
        // The fighters are found by tag, replacing any Inspector values, and both must exist for
        // the scaling below.
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");


        mainCamera = VersusMenuListener.Share.mainCamera.GetComponent<Camera>();
        UFEBridgeScript.instance.HeaderMenu.SetActive(false);


        player1.transform.localScale = Vector3.one * 4f;
        player2.transform.localScale = Vector3.one * 4f;



        player1Name.text = GameConstants.getPlayerName();
        player1Name.gameObject.transform.parent.gameObject.SetActive(true);
        player2Name.gameObject.transform.parent.gameObject.SetActive(false);



        // for smoothing on head movement
        Transform head = SearchHierarchyForBone(player1.transform, "mixamorig:Hips");
        if (head != null)
        {
            mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
            // Renamed after targeting, so a later search for mixamorig:Hips will not match this
            // bone again.
            head.name = "used";
        }
        else
        {
            Debug.Log("bone not found.  ");
        }


        mainCamera.GetComponent<CutSceneCamera>().enabled = true;
        mainCamera.fieldOfView = 40;
        // The field of view is set to 40 now and set again one second later by FieldView.
        Invoke("FieldView", 1f);
        mainCamera.nearClipPlane = 0.01f;

        // The door's world position is assigned as a local position, which matches only if player
        // one has no parent offset.
        player1.transform.localPosition = DoorPosition.transform.position;
        player1.transform.localRotation = DoorPosition.transform.localRotation;

        mainCamera1.SetActive(true);

        animatorP1 = player1.GetComponent<Animator>();
        if (animatorP1 == null)
        {
            animatorP1 = player1.AddComponent<Animator>();
        }
        animatorP1.Play("Pumpup");
        // Started by name so that PLayer2call can stop it with the string overload of
        // StopCoroutine.
        StartCoroutine("WarmupPlayer1");
    }


    void FieldView()
    {


        mainCamera.fieldOfView = 40;
    }
    public IEnumerator WarmupPlayer1()
    {
        animatorP1 = player1.GetComponent<Animator>();
        if (animatorP1 == null)
        {
            animatorP1 = player1.AddComponent<Animator>();
        }
        yield return new WaitForSeconds(3f);
        // Only x is tweened, over 7.3 seconds, but the tween is stopped after 7, so player one
        // ends slightly short of WalkEndPosition's x.
        iTween.MoveTo(player1.gameObject, iTween.Hash(
                    "x", WalkEndPosition.transform.position.x,
                    "time", 7.3f,
                    "easetype", "linear"
                    ));

        animatorP1.Play("Walk");
        animatorP1.SetBool("joy", true);
        mainCamera1.SetActive(false);

        yield return new WaitForSeconds(7.0f);

        iTween.Stop(player1.gameObject);

        animatorP1.SetBool("joy", false);
        // Parks player one at (7, -15, 0); WarmupPlayer2 then moves it again to x 100000.
        player1.gameObject.transform.position = new Vector3(7, -15f, 0);
        StartCoroutine("WarmupPlayer2");
    }
    public void PLayer2call()
    {
        // Stopping the coroutine does not stop a tween already running, but WarmupPlayer2 stops
        // player one's tween itself.
        StopCoroutine("WarmupPlayer1");
        StartCoroutine("WarmupPlayer2");
    }



    public IEnumerator WarmupPlayer2()
    {

        yield return new WaitForSeconds(0.0f);
        // The visible buttons swap once player two's turn begins, whether it is reached through
        // the chain or through PLayer2call.
        Button2.gameObject.SetActive(false);
        Button1.gameObject.SetActive(true);


        iTween.Stop(player1.transform.gameObject);
        player1.transform.localPosition = new Vector3(100000, 0, 0);
        player1Name.gameObject.transform.parent.gameObject.SetActive(false);
        player2Name.gameObject.transform.parent.gameObject.SetActive(true);

        player2Name.text = UFEBridgeScript.instance.enemyName;


        Transform head = SearchHierarchyForBone(player2.transform, "mixamorig:Hips");
        if (head != null)
        {
            mainCamera.GetComponent<CutSceneCamera>().target = head.transform;
        }
        else
        {
            Debug.Log(" bones not found. ");
        }



        animatorP2 = player2.GetComponent<Animator>();
        if (animatorP2 == null)
        {
            animatorP2 = player2.AddComponent<Animator>();
        }
        player2.transform.localPosition = DoorPosition.transform.position;
        player2.transform.localRotation = DoorPosition.transform.localRotation;
        animatorP2.Play("Pumpup");
        mainCamera1.SetActive(true);

        yield return new WaitForSeconds(5f);

        iTween.MoveTo(player2.gameObject, iTween.Hash(
                "x", WalkEndPosition.transform.position.x,
                "time", 7.3f,
                "easetype", "linear"
                ));

        animatorP2.Play("Walk");
        animatorP2.SetBool("joy2", true);
        mainCamera1.SetActive(false);

        yield return new WaitForSeconds(7f);

        animatorP2.SetBool("joy2", false);

        mainCamera2.gameObject.SetActive(true);
        mainCamera.gameObject.SetActive(false);
        // Switches to mainCamera2 for the lineup and raises the stage to its fight height.
        Stage.transform.position = new Vector3(0f, -.8f, 0f);

        iTween.Stop(player2.gameObject);
        player2.transform.localPosition = new Vector3(7, 0, 0);
        player2.transform.localRotation = Quaternion.Euler(0, 180, 0);

        player1.transform.localPosition = new Vector3(-7, 0, 0);
        player1.transform.localRotation = Quaternion.Euler(0, 90, 0);
        animatorP1 = player1.GetComponent<Animator>();
        if (animatorP1 == null)
        {
            animatorP1 = player1.AddComponent<Animator>();
        }
        // Integer Random.Range(0, 5) yields 0 to 4, so each fighter independently gets one of five
        // whole blend values.
        animatorP2.SetFloat("Blend", UnityEngine.Random.Range(0, 5));
        animatorP1.SetFloat("Blend", UnityEngine.Random.Range(0, 5));
        animatorP1.Play("WarmupAnimation");
        animatorP2.Play("WarmupAnimation");

        // Invoked by name, StartGame runs ten seconds after player two's walk ends.
        Invoke("StartGame", 10f);

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void StartGame()
    {

        mainCamera.gameObject.SetActive(true);
        Stage.transform.position = new Vector3(0f, -.8f, 0f);

        HeaderMenuListener.Share.ObjectsToDisableInFight.SetActive(false);

        // Hiding the banner needs the flag to equal 1 and a UI-tagged object to exist, since this
        // lookup has no null check.
        if (AdConstants.shouldBannerShowInMatch == 1)
        {

            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }

        GameObject AdManagerStagePerfCheck = GameObject.FindGameObjectWithTag("UI");
        if (AdManagerStagePerfCheck != null)
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        // Non-story modes pick an enemy and open the fight menu; story mode goes to its opening
        // screen instead.
        if (UFE.gameMode != GameMode.StoryMode)
        {
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();
        }
        else
        {
            UFE.StartStoryModeOpeningScreen();
        }
        mainCamera.GetComponent<CutSceneCamera>().enabled = false;

        mainCamera.transform.position = new Vector3(0, 8, -40);
        mainCamera.fieldOfView = 20;
        mainCamera.nearClipPlane = 0.01f;

        Transform root = transform.root;
        // The menu root and both fighters found by tag are destroyed together.
        Destroy(root.gameObject);
        Destroy(player1);
        Destroy(player2);
    }

    /// <summary>
    /// Searches depth-first, checking each node before its children in order, and returns the first
    /// transform whose name matches, or null if none does.
    /// </summary>
    Transform SearchHierarchyForBone(Transform current, string name)
    {
        if (current.name == name)
        {


            return current;
        }
        for (int i = 0; i < current.childCount; i++)
        {
            Transform found = SearchHierarchyForBone(current.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }

        return null;

    }
}
