/*
 * Drives the level-select menu: first-run routing, the help, options and credits panels, a
 * two-press data reset, the score table, unlock checks and level loading. Progress lives in
 * PlayerPrefs and is read through the Score component. OnLevelTextTrigger calls setLevelSelected
 * as entries pass the selector, and loadScene loads the chosen level. A "gotopage" value tells the
 * scroll snap which page to show on arrival.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.SceneManagement;
using System;

public class MenuController : MonoBehaviour
{
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;

    ScrollSnapBase scroll;

    public PlayMakerFSM fsm;
    SettingsMenu settings;
    public GameObject[] PlayerIcons,
  PlayerTrails,
  scrollRects;
    public Score score;
    public GameObject recordTime, pausePanel, creditsPanel, coinPanel, helpPanel, purchaseTheGamePanel;
    public GameObject playButton;

    public Text resetValuesText;
    public Text contactText,
    coinText,
    WatchAddText,
    ButtonText;

    public Text GoalTimeText,
    BestTimeText;
    [Range(0, 1)]
    public float t;

    public float[] GoalTimes;
    private int levelSelected;
    bool shouldReset;
    bool isIconSelected;
    public bool resetPrefs;
    public bool isUsingLiteVersion;
    bool canChangelevel = true;
    int totallevels = 15;
    private void Awake()
    {

        // A zero "firsttime" value, which resetValues also writes, sends the player to scene 16.
        // The flag is set first, so the redirect happens once.
        if (PlayerPrefs.GetInt("firsttime") == 0)
        {
            PlayerPrefs.SetInt("firsttime", 1);
            SceneManager.LoadScene(16);
        }
        if (PlayerPrefs.GetInt("hasGottenHelp") == 0)
        {
            helpPanel.SetActive(true);
        }

        // Restores normal time in case the menu was reached while a level was paused.
        Time.timeScale = 1;
        settings = GetComponent<SettingsMenu>();
        // scroll is assigned in Start, which runs after Awake; the 0.1 s wait in gotoPage lets
        // Start run first.
        StartCoroutine("gotoPage");
    }
    void Start()
    {
        scroll = GameObject.Find("Horizontal Scroll Snap").GetComponent<ScrollSnapBase>();
        score = transform.GetComponent<Score>();
        loadScoreTable();
    }
    public void ContactOus()
    {
        contactText.fontSize = 55;
        contactText.text = "contact@gamestudio.example";
    }
    public void activatePurchasePanel()
    {
        purchaseTheGamePanel.SetActive(true);
    }
    public void disablePurchasePanel()
    {
        purchaseTheGamePanel.SetActive(false);
    }
    public void disableHelpPanel()
    {
        helpPanel.SetActive(false);
        PlayerPrefs.SetInt("hasGottenHelp", 1);
    }

    public void PlayTheTutorialAgain()
    {
        SceneManager.LoadScene(16);
    }
    public void disableCoinMenu()
    {
        coinPanel.SetActive(false);
    }
    public void enableOptionsMenu()
    {
        pausePanel.SetActive(true);
        settings.setSliderValue();
    }
    public void disableOptionsMenu()
    {
        pausePanel.SetActive(false);
    }
    public void enableCreditsMenu()
    {
        pausePanel.SetActive(false);
        creditsPanel.SetActive(true);
    }
    public void disableCreditsMenu()
    {
        creditsPanel.SetActive(false);
        pausePanel.SetActive(true);
    }

    IEnumerator gotoPage()
    {
        yield return new WaitForSeconds(0.1f);
        scroll.GoToScreen(PlayerPrefs.GetInt("gotopage"));
    }
    /// <summary>
    /// The first press arms the reset and changes the label; the second press performs it.
    /// shouldReset holds the armed state between presses.
    /// </summary>
    public void resetYesOrNo()
    {
        if (!shouldReset)
        {
            resetValuesText.fontSize = 75;
            resetValuesText.text = "Press again to reset";
            shouldReset = true;
        }
        else if (shouldReset)
        {
            resetValues();
            shouldReset = false;
            resetValuesText.fontSize = 101;
            resetValuesText.text = "Reset Data?";
        }
    }
    public void resetValues()
    {
        PlayerPrefs.SetInt("gotopage", 0);
        PlayerPrefs.SetInt("firsttime", 0);
        PlayerPrefs.SetInt("levelcompleted", 0);

        // The Score setters write only when the new value is lower or the stored one is 0, so
        // writing 0 replaces any positive record (a stored 14.2 becomes 0).
        for (int i = 1; i < (totallevels + 1); i++)
        {

            score.setRecordTime(0, i);
            score.setLevelHasBeenCompleted(false, 0);
            score.setTotalSwipes(0, i);
        }
        SceneManager.LoadScene(16);
    }

    public void loadScoreTable()
    {

        for (int i = 1; i < (totallevels + 1); i++)
        {
            // Only levels whose "time" object exists in the scene are filled. A matching
            // "totalswipes" object is then expected.
            if (GameObject.Find("time" + i) != null)
            {
                GameObject.Find("time" + i).GetComponent<TextMesh>().text = score.getRecordTime(i).ToString("f2");
                GameObject.Find("totalswipes" + i).GetComponent<TextMesh>().text = score.getTotalSwipes(i).ToString();
            }
        }
    }
    public void deselectTable()
    {
    }
    public void setLevelSelected(int level)
    {
        // A nonzero record under the goal unlocks the level. With GoalTimes[3] = 20, record 18.5
        // and levelcompleted 2, both levelcompleted and gotopage become 3. GoalTimes is indexed by
        // level directly, including 0.
        if (score.getRecordTime(level) < GoalTimes[level] && score.getRecordTime(level) != 0)
        {
            if (level > PlayerPrefs.GetInt("levelcompleted"))
            {
                PlayerPrefs.SetInt("levelcompleted", level);
                PlayerPrefs.SetInt("gotopage", level);

                StartCoroutine("gotoPage");
            }
        }
        if (level == 0)
        {
            levelSelected = 0;
            GoalTimeText.text = "Goal time:";
            BestTimeText.text = "Best time:";
        }
        else
        {
            levelSelected = level;
            // Level 0 shows bare labels; any other level shows its goal and its best time to two
            // decimals.
            GoalTimeText.text = "Goal time: " + GoalTimes[level];
            BestTimeText.text = "Best time: " + score.getRecordTime(level).ToString("f2");
        }
    }
    public void setIconSelected(bool iconSelected)
    {
        isIconSelected = iconSelected;
    }

    public void WatchAd()
    {
    }
    public void loadScene()
    {
        // Playable levels are the next one or any nonzero level already reached. With
        // levelcompleted 2, levels 1, 2 and 3 pass.
        if (PlayerPrefs.GetInt("levelcompleted") + 1 == levelSelected || (PlayerPrefs.GetInt("levelcompleted") >= levelSelected && levelSelected != 0))
        {
            // Lite builds allow levels 1–5 only with at least one coin, showing the coin panel
            // otherwise. Other levels are not loaded in lite builds.
            if (isUsingLiteVersion == true && levelSelected != 0 && levelSelected < 6)
            {
                if (PlayerPrefs.GetInt("coins") < 1)
                {
                    coinPanel.SetActive(true);
                    coinText.text = "You Have " + PlayerPrefs.GetInt("coins") + " Coins";
                    WatchAddText.text = "Watch An Ad To get More";
                    ButtonText.text = "Watch Ad";
                    return;
                }
                // Sends the fade event first, then loads after 0.5 s in loadThenewScene.
                fsm.SendEvent("fadeout");
                StartCoroutine("loadThenewScene");
            }
            else if (isUsingLiteVersion == false)
            {
                fsm.SendEvent("fadeout");
                StartCoroutine("loadThenewScene");
            }
        }
    }
    IEnumerator loadThenewScene()
    {
        yield return new WaitForSeconds(0.5f);
        // Scenes must be named "level" followed by the number.
        SceneManager.LoadScene("level" + levelSelected);
    }
}
