/*
 * Runs one gameplay level. Start resets the shared GameManager flags, picks the level entry and
 * vehicle from the shared indices, shows the instruction panel, and starts a one-second countdown
 * and a repeating speed-limit roll. Each PickupDestination call runs disablepick, which shows the
 * next of the level's destinations, switches the distance target after the first stop and uses up
 * an objective. Running out of objectives or time goes through OnLevelCheck to OnLevelStatus,
 * which shows the result dialog, awards coins, may unlock the next level and freezes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;



public class LevelManager : MonoBehaviour
{
    int temp;

    [Header("Main Player", order = 1)]
    public GameObject PlayerMain;

    [Header("Game Dialogues")]

    public Game_Dialogues Game_Elements;
    // Dialogue boxes

    [Header("SFX Objects")]

    public SFX_Objects SFX_Elements;
    // Audios
    private int Current;
    [Header("Debug Values")]

    [Range(1, 6)]
    public int StartLevel = 1;

    [Header("Game Levels")]

    public Level_Data[] Levels;
    // All Levels

    private bool isTimerEnabled;
    private bool defaultCamera;
    public float LevelTime;
    /// <summary>
    /// Remaining tasks, loaded from Level_Data in ActivateLevel; the level is won at zero or below,
    /// and GameTimer stops counting once it gets there.
    /// </summary>
    public int Objectives;
    public int switchCount;
    /// <summary>
    /// Index of the next entry in the current level's LevelDestinations, raised once per finished
    /// stop in disablepick; the value 1 marks the drop stage.
    /// </summary>
    public int DestinationCount;
    public GameObject settingsDiag;
    public GameObject exacavator_controls;
    public GameObject[] manualControls;
    public GameObject[] cameras;
    public GameObject[] levelMaterials;
    public GameObject truck;
    bool iscontrolsActive;
    public GameObject pauseDiag;

    GameObject craneObj;
    GameObject rccCameraObj;
    public GameObject[] cameraarr;
    public GameObject[] ControlsOptions;
    public GameObject[] vechicles;
    bool defaultControls;
    int coinsCount;
    public GameObject rateusDiag;
    bool isLightEnabled;
    bool isCameraswitch;
    public GameObject[] cameraArr;
    public GameObject controls, TrainMainCamera;
    public Material[] mat;
    public SWS.PathManager[] path;
    public GameObject snowParticle;
    /// <summary>
    /// Name of the scene object that Update measures distance to; it starts as PickPassengers and
    /// becomes DropPassengers after the first stop.
    /// </summary>
    private string targetName;
    private int cameraIndex;
    int coinsArr;
    private int maxSpeed;
    /// <summary>
    /// Set by disablePopup; until then Update shows no remaining distance.
    /// </summary>
    bool isActive;
    /// <summary>
    /// Lets ShowAdOnLevelEnd start the end-of-level ad only once for this component.
    /// </summary>
    private bool levelEnded;
    void Start()
    {

        // Clears shared flags left from an earlier level, since GameManager keeps its values
        // across scene loads.
        GameManager.Instance.gyroscopicStatus = false;
        GameManager.Instance.donewithDroping = false;
        GameManager.Instance.controlNumber = 1;
        GameManager.Instance.isEnableExacavatorControls = false;
        GameManager.Instance.isnotInRange = false;
        GameManager.Instance.SecondPart = false;
        GameManager.Instance.GameStatus = null;

        // CurrentLevel is 1-based and must lie between 1 and Levels.Length, or every
        // Levels[Current - 1] lookup goes out of range.
        Current = GameManager.Instance.CurrentLevel;

        if (Levels[Current - 1].isTimeBased)
        {
            isTimerEnabled = true;
            Game_Elements.Timer.SetActive(true);
        }
        else
        {
            isTimerEnabled = false;
            Game_Elements.Timer.SetActive(false);
        }

        // The chosen vehicle holds one child per level; only the child for this level is
        // activated, and Update measures distance from that same child.
        PlayerMain = vechicles[GameManager.Instance.selectedVehicle];
        PlayerMain.transform.GetChild(GameManager.Instance.CurrentLevel-1).gameObject.SetActive(true);

        ActivateLevel();
        ShowInstruction();

        if (isTimerEnabled)
        {
            // Runs GameTimer at once and then every second, so the time text is filled before the
            // first second passes.
            InvokeRepeating("GameTimer", 0, 1);
        }

        GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text = Preferences.Instance.coinsFunc.ToString();

        GameObject.Find("Alert").GetComponent<Text>().text = "Pick Passengers by stoping at nearest station";
        targetName = "PickPassengers";
        StartCoroutine(RandomMaxSpeed());


    }




    IEnumerator enableSnow()
    {
        yield return new WaitForSeconds(4.0f);
    }

    /// <summary>
    /// Every three seconds picks one case at random, stores its slider value in GameManager and
    /// shows its speed in the MaxSpeed text if that object exists, then starts itself again.
    /// WaitForSeconds uses scaled time, so the loop stalls while Time.timeScale is 0.
    /// </summary>
    IEnumerator RandomMaxSpeed()
    {
        yield return new WaitForSeconds(3);
        switch (UnityEngine.Random.Range(0, 3))
        {
            case 0: GameManager.Instance.sliderTempNo = 24.7842f; maxSpeed = 140; break;
            case 1: GameManager.Instance.sliderTempNo = 25.5f; maxSpeed = 160; break;
            case 2: GameManager.Instance.sliderTempNo = 25.5f; maxSpeed = 160; break;
            case 3: GameManager.Instance.sliderTempNo = 25.5f; maxSpeed = 140; break;
        }

        if (GameObject.Find("MaxSpeed") != null)
            GameObject.Find("MaxSpeed").GetComponent<UnityEngine.UI.Text>().text = "" + maxSpeed;
        StartCoroutine(RandomMaxSpeed());
    }
    public void pathAssign()
    {

    }
    #region ManualFunctions



    public void hornBtn()
    {
        SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.HornSFX);
    }

    public void LightsBtn()
    {
        if (!isLightEnabled)
        {
            isLightEnabled = true;
            GameObject.Find("Head Light1").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("Head Light2").GetComponent<MeshRenderer>().enabled = true;
        }

        else
        {
            isLightEnabled = false;
            GameObject.Find("Head Light1").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("Head Light2").GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Alternates between MainCamera (cameraIndex 0) and CameraDashBoard (cameraIndex 1), with
    /// CameraEngine off in both states; all three objects must exist by name.
    /// </summary>
    public void cameraSwitchBtn()
    {
        if (cameraIndex == 0)
        {
            cameraIndex = 1;
            GameObject.Find("CameraEngine").GetComponent<Camera>().enabled = false;
            GameObject.Find("MainCamera").GetComponent<Camera>().enabled = false;
            GameObject.Find("CameraDashBoard").GetComponent<Camera>().enabled = true;
        }
        else if (cameraIndex == 1)
        {
            cameraIndex = 0;
            GameObject.Find("CameraEngine").GetComponent<Camera>().enabled = false;
            GameObject.Find("MainCamera").GetComponent<Camera>().enabled = true;
            GameObject.Find("CameraDashBoard").GetComponent<Camera>().enabled = false;
        }


    }
    #endregion

    /// <summary>
    /// After isActive is set, shows each frame the rounded-up distance from the active vehicle
    /// child to the current target; 12.2 shows as 13 after three spaces.
    /// </summary>
    void Update()
    {
        if (isActive == true)
        {
            float distance;

            distance = Vector3.Distance(PlayerMain.transform.GetChild(GameManager.Instance.CurrentLevel - 1).transform.position, GameObject.Find(targetName).transform.position);
            if (GameObject.Find("RemainingDist") != null)
                GameObject.Find("RemainingDist").GetComponent<Text>().text = "   " + Mathf.CeilToInt(distance);
        }




    }

    void SpawnPlayer()
    {
        PlayerMain.transform.position = Levels[Current - 1].SpawnPoint.position;
    }

    /// <summary>
    /// Copies the level's objective count and time limit into the fields that GameTimer and the
    /// objective methods change.
    /// </summary>
    void ActivateLevel()
    {
        Levels[Current - 1].LevelObject.SetActive(true);
        Objectives = Levels[Current - 1].Objective;
        LevelTime = Levels[Current - 1].LevelTime;
    }

    /// <summary>
    /// enableBtn enables the OK button after three seconds and then pauses, so the game keeps
    /// running behind the panel for those seconds; HideInstruction undoes the pause.
    /// </summary>
    public void ShowInstruction()
    {
        Game_Elements.InstructionText.text = Levels[Current - 1].Instruction;
        Game_Elements.Instruction_Panel.SetActive(true);
        StartCoroutine(enableBtn());
    }
    private IEnumerator enableBtn()
    {
        yield return new WaitForSeconds(3.0f);
        GameObject.Find("okbutton").GetComponent<Image>().enabled = true;
        GameObject.Find("okbutton").GetComponent<Button>().enabled = true;
        Time.timeScale = 0;

    }
    void disFun()
    {
        Time.timeScale = 0;
        GameObject.Find("okbutton").GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Resumes time, hides the panel and turns on the train camera. It then grows the Alert (1)
    /// popup to full width after two seconds, taking one second, and names disablePopup on this
    /// object as its completion call.
    /// </summary>
    public void HideInstruction()
    {
        Time.timeScale = 1f;
        GameObject.Find("okbutton").GetComponent<Image>().enabled = false;
        GameObject.Find("okbutton").GetComponent<Button>().enabled = false;
        Game_Elements.Instruction_Panel.SetActive(false);
        TrainMainCamera.SetActive(true);
        iTween.ScaleTo(GameObject.Find("Alert (1)"), iTween.Hash("x", 1f, "delay", 2.0f, "time", 1.0f, "oncomplete", "disablePopup", "oncompletetarget", gameObject));

    }
    /// <summary>
    /// While the level is not lost and objectives remain, lowers the time by one each call and
    /// shows it as mm:ss; LevelTime 75 first shows 01:14. From 15 down to 1 the text turns red and
    /// the countdown sound plays. Reaching exactly 0 with objectives left marks the level lost.
    /// </summary>
    void GameTimer()
    {
        if (LevelTime >= 0 && GameManager.Instance.GameStatus != "Loose" && Objectives > 0)
        {
            LevelTime--;
        }
        int min = (int)LevelTime / 60;
        int sec = (int)LevelTime % 60;

        Game_Elements.Timer_txt.text = string.Format("{0:00}:{1:00}", min, sec);


        if (LevelTime <= 15 && LevelTime > 0)
        {
            Game_Elements.Timer_txt.color = Color.red;
            SFX_Elements.CoundDownSFX.SetActive(true);

        }
        else if (LevelTime == 0 && GameManager.Instance.GameStatus != "Loose" && Objectives > 0)
        {
            GameManager.Instance.GameStatus = "Loose";
            SFX_Elements.CoundDownSFX.SetActive(false);
            OnLevelCheck();
        }
    }

    /// <summary>
    /// Picks a win when no objectives remain, and otherwise a loss only if GameStatus is Loose; in
    /// any other state it does nothing.
    /// </summary>
    public void OnLevelCheck()
    {
        if (Objectives <= 0)
        {
            SFX_Elements.Background_SFX.SetActive(false);
            SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.LevelCompleteSFX);
            StartCoroutine(OnLevelStatus());
        }
        else if (GameManager.Instance.GameStatus == "Loose")
        {
            SFX_Elements.Background_SFX.SetActive(false);
            SFX_Elements.FXAudioSource.PlayOneShot(SFX_Elements.LevelFailedSFX);
            StartCoroutine(OnLevelStatus());
        }
    }

    /// <summary>
    /// Adds 250 coins, plays the pickup effect and uses up one objective; the last objective marks
    /// the level won.
    /// </summary>
    public void levelChecking()
    {
        Preferences.Instance.coinsFunc += 250;
        GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text = Preferences.Instance.coinsFunc.ToString();
        GameObject.Find("pickupEffect").GetComponent<ParticleSystem>().Play();
        Objectives--;
        if (Objectives <= 0)
        {
            GameManager.Instance.GameStatus = "win";
            OnLevelCheck();
        }

    }

    /// <summary>
    /// Turning off the PickPassengers collider keeps the station from firing again; controls stay
    /// hidden until disablepick finishes about six seconds later.
    /// </summary>
    public void PickupDestination()
    {
        GameObject.Find("PickPassengers").GetComponent<BoxCollider>().enabled = false;
        controls.SetActive(false);
        StartCoroutine(disablepick());

    }
    /// <summary>
    /// After two seconds shows the destination at index DestinationCount. On the second destination
    /// it places dropPassenger relative to dropingpoint for levels 1 and 2 and starts
    /// walkPassengers on its first six children, which must exist.
    /// </summary>
    IEnumerator disablepick()
    {

        yield return new WaitForSeconds(2.0f);
        GameObject.Find("stop").GetComponent<Text>().enabled = false;
        Levels[Current - 1].LevelDestinations[DestinationCount].SetActive(true);

        if(DestinationCount==1)
        {
            if(GameManager.Instance.CurrentLevel==1)
            {
                GameObject.Find("dropPassenger").transform.localPosition = new Vector3(GameObject.Find("dropingpoint").transform.position.x - 27, GameObject.Find("dropingpoint").transform.position.y - 2.5F, GameObject.Find("dropingpoint").transform.position.z);
            }
            else if (GameManager.Instance.CurrentLevel == 2)
            {
                GameObject.Find("dropPassenger").transform.localPosition = new Vector3(GameObject.Find("dropingpoint").transform.position.x , GameObject.Find("dropingpoint").transform.position.y - 2.4F, GameObject.Find("dropingpoint").transform.position.z);
            }

            for (int i = 0; i <= 5; i++)
            {
                GameObject.Find("dropPassenger").transform.GetChild(i).GetComponent<walkPassengers>().enabled = true;

            }
        }

        // After four more seconds hides the destination and moves DestinationCount on. The first
        // stop switches targetName to DropPassengers and shows the drop alert with particles a1 to
        // a3.
        yield return new WaitForSeconds(4.0f);
        Levels[Current - 1].LevelDestinations[DestinationCount].SetActive(false);
        
        controls.SetActive(true);
        DestinationCount++;
        GameManager.Instance.gyroscopicStatus = true;
        Debug.Log("destination count" + DestinationCount);
        if (DestinationCount == 1)
        {
            targetName = "DropPassengers";
            iTween.ScaleTo(GameObject.Find("Alert (1)"), iTween.Hash("x", 1f, "time", 1.0f, "oncomplete", "disablePopup", "oncompletetarget", this.gameObject));
            for (int i = 1; i <= 3; i++)
            {
                GameObject.Find("a" + i).GetComponent<ParticleSystem>().Play();
            }
            GameObject.Find("Alert").GetComponent<Text>().text = "Passengers are getting late, drop them on time";
        }
        // With Objective 2, the second stop reaches zero, marks the win and adds 100 coins on top
        // of the 150 that OnLevelStatus adds.
        Objectives--;
        if (Objectives <= 0)
        {
            for (int i = 1; i <= 3; i++)
            {
                GameObject.Find("a" + i).GetComponent<ParticleSystem>().Play();
            }
            GameManager.Instance.GameStatus = "win";
            OnLevelCheck();
            Preferences.Instance.coinsFunc += 100;
            GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text = Preferences.Instance.coinsFunc.ToString();
        }
    }

    /// <summary>
    /// Shrinks the Alert (1) popup back to zero width after four seconds and turns on the distance
    /// readout.
    /// </summary>
    IEnumerator disablePopup()
    {
        yield return new WaitForSeconds(4.0f);
        iTween.ScaleTo(GameObject.Find("Alert (1)"), iTween.Hash("x", 0f, "time", 1.0f, "oncomplete", "", "oncompletetarget", this.gameObject));
        isActive = true;
    }
    void disable()
    {
        GameManager.Instance.SecondPart = false;
    }


    public void destinationActivated()
    {
        levelChecking();
    }

    /// <summary>
    /// After 0.2 seconds cancels every Invoke on this component, which ends the GameTimer repeat. A
    /// win may unlock the next level, adds 150 coins, and shows FinalComplete on the last level or
    /// LevelComplete otherwise. The rate-us dialog also shows while the rateus preference reads 0,
    /// which is PlayerPrefs' default for a missing key.
    /// </summary>
    IEnumerator OnLevelStatus()
    {
        yield return new WaitForSeconds(0.2f);
        CancelInvoke();
        SFX_Elements.CoundDownSFX.SetActive(false);
        if (GameManager.Instance.GameStatus == "Loose")
        {

            Game_Elements.LevelFailed.SetActive(true);
        }
        else
        {
            UpdateLevel();
            Preferences.Instance.coinsFunc += 150;
            if (Current == Levels.Length)
            {
                Game_Elements.FinalComplete.SetActive(true);
            }
            else
            {
                Game_Elements.LevelComplete.SetActive(true);
            }
            if (PlayerPrefs.GetInt("rateus") == 0)
            {
                rateusDiag.SetActive(true);
            }
        }
        Time.timeScale = 0;
        ShowAdOnLevelEnd(0);
    }

    /// <summary>
    /// Preferences.Instance.Level is the highest unlocked level. Winning level 3 with Level at 3
    /// out of six levels unlocks 4, while replaying level 2 changes nothing.
    /// </summary>
    void UpdateLevel()
    {
        if (Current == Preferences.Instance.Level && Current < Levels.Length)
        {
            Preferences.Instance.Level++;
        }
    }

    #region Button Events
    #region Settings
    public void setttingsButton()
    {
        Time.timeScale = 0;
        settingsDiag.SetActive(true);
    }

    /// <summary>
    /// controlNumber 1 means on-screen controls, so both manualControls entries are shown;
    /// accelerometer sets 2 and hides them.
    /// </summary>
    public void manual()
    {
        Time.timeScale = 1;
        settingsDiag.SetActive(false);
        GameManager.Instance.controlNumber = 1;
        manualControls[0].SetActive(true);
        manualControls[1].SetActive(true);
    }
    public void accelerometer()
    {
        Time.timeScale = 1;
        settingsDiag.SetActive(false);
        GameManager.Instance.controlNumber = 2;
        manualControls[0].SetActive(false);
        manualControls[1].SetActive(false);

    }

    public void PauseGame()
    {
        Time.timeScale = 0;
        pauseDiag.SetActive(true);
        AdManager.Instance.ShowAdMobInterstitial();
    }
    public void ResumeGame()
    {
        Time.timeScale = 1;
        pauseDiag.SetActive(false);
    }

    public void help()
    {
        ShowInstruction();

    }

    #endregion

    /// <summary>
    /// Time must return to 1 because the end screens leave it at 0 and timeScale survives scene
    /// loads; this reloads build index 3 with the same CurrentLevel.
    /// </summary>
    public void RetryLevel()
    {
        Time.timeScale = 1;
        Game_Elements.LoadingScreen.SetActive(true);
        Application.LoadLevel(3);
    }

    /// <summary>
    /// Only advances when this is not the last level, raising the shared CurrentLevel so the next
    /// LevelManager picks the following entry.
    /// </summary>
    public void NextLevel()
    {
        Time.timeScale = 1;
        if (Current != Levels.Length)
        {
            Time.timeScale = 1;
            GameManager.Instance.CurrentLevel++;
            Game_Elements.LoadingScreen.SetActive(true);
            Application.LoadLevel(2);
        }

    }

    public void MainMenu()
    {
        Time.timeScale = 1;
        GameManager.Instance.donewithDroping = false;
        GameManager.Instance.isEnableExacavatorControls = false;
        GameManager.Instance.isnotInRange = false;
        Game_Elements.LoadingScreen.SetActive(true);
        Application.LoadLevel(0);
        AdManager.Instance.ShowAdMobInterstitial();

    }
    #endregion
    #region RCC Functions

    public void controlSwitch()
    {
        if (defaultControls == false)
        {
            defaultControls = true;

        }
        else
        {
            defaultControls = false;
        }

    }

    /// <summary>
    /// Turning excavator mode on sets the shared flag, moves the panel to the negative x position
    /// and hides RCCCanvas. Turning it off reverses these and, unless isnotInRange is set, makes
    /// the Exacavator button non-interactable.
    /// </summary>
    public void exacavatorControls()
    {
        if (iscontrolsActive == false)
        {
            iscontrolsActive = true;
            GameManager.Instance.isEnableExacavatorControls = true;
            exacavator_controls.transform.localPosition = new Vector3(-962.4861f, -853.7f, 0.9920137f);
            GameObject.Find("RCCCanvas").GetComponent<Canvas>().enabled = false;


        }
        else
        {
            GameManager.Instance.isEnableExacavatorControls = false;
            if (GameManager.Instance.isnotInRange == false)
            {
                GameObject.Find("Exacavator").GetComponent<Button>().interactable = false;
            }
            iscontrolsActive = false;
            exacavator_controls.transform.localPosition = new Vector3(962.4861f, -853.7f, 0.9920137f);
            GameObject.Find("RCCCanvas").GetComponent<Canvas>().enabled = true;

        }

    }
    #endregion

    /// <summary>
    /// Levels 1, 3, 5, 6 and 8 enable levelMaterials[0], levels 2, 4 and 7 enable
    /// levelMaterials[1], and any other level enables neither.
    /// </summary>
    void levelMaterialsActivation()
    {
        if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8)
        {
            
            levelMaterials[0].SetActive(true);
        }

        if (GameManager.Instance.CurrentLevel == 2 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 7)
        {
            levelMaterials[1].SetActive(true);
        }
    }

    private void ShowAdOnLevelEnd(float delay)
    {
        if (!levelEnded)
        {
            levelEnded = true;
            StartCoroutine(showAd(delay));
        }
    }
    private IEnumerator showAd(float delay)
    {
        yield return new WaitForSeconds(delay);
        AdManager.Instance.ShowAdMobInterstitial();
        Time.timeScale = 0;
    }
}
