/*
 * Drives the level-select screen. Start locks buttons past the highest unlocked level, resets
 * shared flags and defaults to level 1. PlayLevel records the chosen level for the next
 * LevelManager, and nextBtn shows the loading screen and loads build index 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelSelect : MonoBehaviour
{
    public GameObject Load_Screen;
    public bool Locked;
    [Header("Level Buttons")]
    public List<Button> LevelButtons = new List<Button>();
    AsyncOperation async;
    public Slider FillBar;
    public int count = 0;
    public GameObject[] DescArr;
    void Start()
    {

        FillBar.value = 0;

        LevelStatus();
        GameManager.Instance.donewithDroping = false;
        GameManager.Instance.isEnableExacavatorControls = false;
        GameManager.Instance.isnotInRange = false;
        GameObject.Find("coin").GetComponent<UnityEngine.UI.Text>().text = Preferences.Instance.coinsFunc.ToString();
        DescArr[0].SetActive(true);
        GameManager.Instance.CurrentLevel = 1;
        GameManager.Instance.SessionStatus = 1;
        AdManager.Instance.ShowAdMobInterstitial();
    }

    void Update()
    {
        // Unity's load progress holds at 0.9 until the scene activates, so the bar jumps to full
        // there.
        if (async != null)
        {
            FillBar.value = async.progress;
            if (async.progress >= 0.9f)
            {
                FillBar.value = 1;
            }
        }
    }

    /// <summary>
    /// With Level 2 and Locked set, buttons 0 and 1 stay usable and the rest are disabled; with
    /// Locked off, none are disabled.
    /// </summary>
    void LevelStatus()
    {
        for (int i = 0; i < LevelButtons.Count; i++)
        {
            if (i >= Preferences.Instance.Level && Locked == true)
            {


                LevelButtons[i].interactable = false;

            }
        }
    }

    /// <summary>
    /// level is 1-based; every description is hidden and only DescArr[level - 1] is shown.
    /// </summary>
    public void PlayLevel(int level)
    {
        GameManager.Instance.CurrentLevel = level;
        GameManager.Instance.SessionStatus = 1;
        for (int i = 0; i < DescArr.Length; i++)
        {
            DescArr[i].SetActive(false);
        }
        DescArr[level - 1].SetActive(true);
    }

    public void nextBtn()
    {
        Load_Screen.SetActive(true);
        StartCoroutine(barloading());
        StartCoroutine(LevelStart());
    }


    /// <summary>
    /// Raises the Slider value by one every half second and restarts itself until the scene
    /// changes.
    /// </summary>
    IEnumerator barloading()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Slider").GetComponent<Slider>().value++;
        StartCoroutine(barloading());

    }

    IEnumerator LevelStart()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(3);
    }
    public void BackBtn()
    {
        Application.LoadLevel(1);
    }

    public void GameQuit()
    {
        Application.Quit();
    }

}
