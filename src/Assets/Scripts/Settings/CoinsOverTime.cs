/*
 * Grants coins for elapsed time, capped at 10, keeping the last grant time in PlayerPrefs as a
 * minute-resolution string. Start seeds that time on the first run and launches timer. Every
 * second, timer refreshes timeNow, calls compareTimes and restarts itself. compareTimes turns the
 * gap into coins, and giveCoin stores the balance and resets the last grant time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class CoinsOverTime : MonoBehaviour {
    [Space(10)]
    [Header("Strings")]
    public string timeWhenCoinsWereAddedLast;
    public string timeNow;

    // Use this for initialization
    void Start () {

        // A zero flag marks the grant time as unset, on the first run or after F is pressed.
        if (PlayerPrefs.GetInt("firstTimeSettingTime") == 0)
        {
            timeNow = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            timeWhenCoinsWereAddedLast = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            PlayerPrefs.SetString("timeWhenCoinsWereAddedLast",timeWhenCoinsWereAddedLast);
            PlayerPrefs.SetString(timeNow, timeNow);
            PlayerPrefs.SetInt("firstTimeSettingTime",1);
        }
        timeWhenCoinsWereAddedLast = PlayerPrefs.GetString("timeWhenCoinsWereAddedLast");
        timeNow = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        StartCoroutine("timer");
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.F))
        {
            PlayerPrefs.SetString(timeWhenCoinsWereAddedLast, string.Empty);
            PlayerPrefs.SetInt("firstTimeSettingTime", 0);
        }
    }
    public void giveCoin(int coins)
    {
        // Totals above 10 are capped: 9 coins plus 3 gives 10.
        if (PlayerPrefs.GetInt("coins") + coins <= 10)
        {
            PlayerPrefs.SetInt("coins", (PlayerPrefs.GetInt("coins") + coins));
            settimeWhenCoinsWereAddedLast();
            print("i gave " + coins + " Coins");
        }else if(PlayerPrefs.GetInt("coins") + coins > 10)
        {
            PlayerPrefs.SetInt("coins", 10);
            // The grant time is reset even at the cap, so counting restarts from this minute.
            settimeWhenCoinsWereAddedLast();
            print("i gave " + coins + " Coins");
        }
        GameObject.Find("TotalCoins").GetComponent<Text>().text = PlayerPrefs.GetInt("coins").ToString();
    }
    public void settimeWhenCoinsWereAddedLast()
    {
        timeWhenCoinsWereAddedLast = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        PlayerPrefs.SetString("timeWhenCoinsWereAddedLast", timeWhenCoinsWereAddedLast);
    }
    public void compareTimes()
    {
        DateTime now = DateTime.Parse(timeNow);
        DateTime coinsAddedLast = DateTime.Parse(timeWhenCoinsWereAddedLast);

        
            TimeSpan elapsedTime = now.Subtract(coinsAddedLast);
            float difference = (float)elapsedTime.TotalMinutes;
            // Example: last grant 10:00, now 10:06 gives 6 minutes and 3 coins, then a reset.
            // While running, a grant comes after 2 minutes. After a 7-minute gap, nothing comes
            // until minute 8, which gives 4 coins. Gaps of 20 or more give 10.
            int roundedTime = Mathf.RoundToInt(difference);
        print("roundedtime = "+ roundedTime);
        if (roundedTime >= 20)
        {
            giveCoin(10);
        }else if (roundedTime < 20 && roundedTime %2 == 0 && roundedTime > 1 )
        {
            int numberOfcoins = roundedTime / 2;
            giveCoin(numberOfcoins);
        }
    }

    IEnumerator timer()
    {
        // WaitForSeconds uses scaled time, so the loop stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(1);
        timeNow = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        compareTimes();
        print("ComparedTime");
        // Each run starts the next one, so the loop lasts as long as this object can run
        // coroutines.
        StartCoroutine("timer");
    }
}
