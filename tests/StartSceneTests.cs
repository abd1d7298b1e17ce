/*
 * Tests the start scene's menu, level selector, score table, settings, coin timer and saved
 * progress, running each test on a fresh start scene with empty saved preferences. Launch sets the
 * flag that skips the tutorial, builds a StartScene and steps once, and the tests then act through
 * its menu, coins and Enter/Exit calls. Results are read from PlayerPrefs, the active scene, and
 * the text, colour and active state of objects found by name. All of this state is static, which
 * is why test parallelization is turned off.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Clears the saved state and the scene of the test before.
static class Fresh
{
    /// <summary>
    /// Every test class's constructor calls this, so each test starts from the same state whatever
    /// ran before it.
    /// </summary>
    public static void Load(string sceneName)
    {
        PlayerPrefs.DeleteAll();
        // Earlier tests change the time scale, for example by pausing the game or running at half
        // speed, so it is reset to 1 here.
        Time.timeScale = 1;
        // The build list must be set before loading, because LoadScene by name looks the name up
        // in this list; an unknown name gives index -1, which fails.
        SceneManager.scenesInBuild = StartScene.BuildList;
        // Loading destroys every existing GameObject, clearing out whatever the previous test
        // built.
        SceneManager.LoadScene(sceneName);
    }
}

public class StartSceneTests
{
    public StartSceneTests() => Fresh.Load("start");

    // A launch of "start" after the first.
    static StartScene Launch()
    {
        // A nonzero firsttime means this is not the first launch, so the scene stays on the menu.
        PlayerPrefs.SetInt("firsttime", 1);
        StartScene scene = new StartScene();
        // A single step lets the new scene's components start before the test uses them.
        Engine.Step(0.02f);
        return scene;
    }

    [Fact]
    public void FirstLaunchGoesToTheTutorial()
    {
        // With firsttime deleted it reads 0, which counts as a first launch.
        new StartScene();
        Engine.Step(0.02f);
        Assert.Equal(16, SceneManager.GetActiveScene().buildIndex);
        // The switch to the tutorial at build index 16 destroys the start scene's objects, so its
        // camera is gone.
        Assert.Null(GameObject.Find("Main Camera"));
    }

    [Fact]
    public void HelpShowsUntilDismissedAndTheTutorialReplays()
    {
        Assert.True(Launch().menu.helpPanel.activeSelf);
        // The dismissal is saved, so the third launch below starts with the help panel hidden.
        Launch().menu.disableHelpPanel();
        MenuController menu = Launch().menu;
        Assert.False(menu.helpPanel.activeSelf);
        menu.PlayTheTutorialAgain();
        Assert.Equal(16, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ScoreTableShowsRecordTimesAndSwipes()
    {
        PlayerPrefs.SetFloat("recordtime3", 12.5f);
        PlayerPrefs.SetInt("totalswipes3", 7);
        Launch();
        // Times are shown with two decimals, so 12.5 becomes 12.50.
        Assert.Equal("12.50", GameObject.Find("time3").GetComponent<TextMesh>().text);
        Assert.Equal("7", GameObject.Find("totalswipes3").GetComponent<TextMesh>().text);
        // A level with no saved record shows 0.00.
        Assert.Equal("0.00", GameObject.Find("time1").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void SelectorSelectsUnlockedLevelsAndARecordUnderTheGoalUnlocksTheNext()
    {
        // A best time of 35 is above level 1's goal of 30, so level 2 stays locked for now.
        PlayerPrefs.SetFloat("recordtime1", 35);
        StartScene scene = Launch();
        MenuController menu = scene.menu;
        GameObject play = GameObject.Find("startTheGame");
        SpriteRenderer tile = GameObject.Find("1").GetComponent<SpriteRenderer>();
        ScrollSnapBase scroll = GameObject.Find("Horizontal Scroll Snap").GetComponent<ScrollSnapBase>();

        scene.Enter(1);
        Assert.True(play.GetComponent<Button>().interactable);
        Assert.Equal(1, play.GetComponent<Image>().color.a);
        Assert.Equal("Goal time: 30", menu.GoalTimeText.text);
        Assert.Equal("Best time: 35.00", menu.BestTimeText.text);
        // The selected tile is set to 0.4 on entry and is expected to reach full opacity after a
        // step.
        Assert.Equal(0.4f, tile.color.a);
        Engine.Step(0.02f);
        Assert.Equal(1, tile.color.a);

        scene.Enter(2);
        Assert.False(play.GetComponent<Button>().interactable);
        // A locked level disables the play button and dims it to half opacity.
        Assert.Equal(0.5f, play.GetComponent<Image>().color.a);

        scene.Exit(1);
        Engine.Step(0.02f);
        // Leaving a level clears both labels back to their bare captions.
        Assert.Equal("Goal time:", menu.GoalTimeText.text);
        Assert.Equal("Best time:", menu.BestTimeText.text);
        Assert.Equal(0.4f, tile.color.a);

        PlayerPrefs.SetFloat("recordtime1", 25);
        Engine.Step(0.2f);
        // A new record of 25 beats the goal of 30, so entering level 1 marks it completed.
        scene.Enter(1);
        Assert.Equal(1, PlayerPrefs.GetInt("levelcompleted"));
        Assert.Equal(0, scroll.page);
        Engine.Step(0.2f);
        // The scroll to the next page comes after a delay: it is still on page 0 right away and on
        // page 1 after 0.2 s.
        Assert.Equal(1, scroll.page);
        scene.Enter(2);
        Assert.True(play.GetComponent<Button>().interactable);
    }

    [Fact]
    public void PlayInTheLiteVersionNeedsACoinForLevelsOneToFive()
    {
        StartScene scene = Launch();
        MenuController menu = scene.menu;
        scene.Enter(2);
        // Level 2 is still locked, so pressing play does not even open the coin panel.
        menu.loadScene();
        Assert.False(menu.coinPanel.activeSelf);

        scene.Enter(1);
        menu.loadScene();
        Assert.True(menu.coinPanel.activeSelf);
        Assert.Equal("You Have 0 Coins", menu.coinText.text);
        Assert.Equal("Watch An Ad To get More", menu.WatchAddText.text);
        Assert.Equal("Watch Ad", menu.ButtonText.text);
        // Without coins, the panel asks the player to watch an ad and no event is sent.
        Assert.Empty(menu.fsm.events);

        PlayerPrefs.SetInt("coins", 1);
        menu.loadScene();
        // Holding a coin sends the fade-out event, and the level loads after a delay.
        Assert.Equal(new List<string> { "fadeout" }, menu.fsm.events);
        Engine.Step(0.4f);
        Assert.Equal("start", SceneManager.GetActiveScene().name);
        Engine.Step(0.2f);
        // The level loads somewhere between 0.4 s and 0.6 s after play was pressed.
        Assert.Equal("level1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSixAndUpLoadOnlyOutsideTheLiteVersion()
    {
        // Completing level 5 unlocks level 6, so the lock is not what stops the load below.
        PlayerPrefs.SetInt("levelcompleted", 5);
        StartScene scene = Launch();
        MenuController menu = scene.menu;
        PlayerPrefs.SetInt("coins", 10);
        scene.Enter(6);
        menu.loadScene();
        Engine.Step(1);
        // In the lite version, level 6 stays unplayable even with coins: no fade-out is sent and
        // no scene changes.
        Assert.Empty(menu.fsm.events);
        Assert.Equal("start", SceneManager.GetActiveScene().name);
        menu.activatePurchasePanel();
        Assert.True(menu.purchaseTheGamePanel.activeSelf);
        menu.disablePurchasePanel();
        Assert.False(menu.purchaseTheGamePanel.activeSelf);

        menu.isUsingLiteVersion = false;
        menu.loadScene();
        Engine.Step(1);
        // Once the lite flag is off, the same press loads level6 within a second.
        Assert.Equal("level6", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ResetAsksFirstThenWipesProgress()
    {
        MenuController menu = Launch().menu;
        menu.score.setRecordTime(20, 1);
        menu.score.setTotalSwipes(5, 1);
        PlayerPrefs.SetInt("levelcompleted", 3);
        PlayerPrefs.SetInt("gotopage", 2);

        menu.resetYesOrNo();
        Assert.Equal("Press again to reset", menu.resetValuesText.text);
        // The first press only arms the reset: the text changes and the record is kept.
        Assert.Equal(20, menu.score.getRecordTime(1));

        menu.resetYesOrNo();
        Assert.Equal("Reset Data?", menu.resetValuesText.text);
        Assert.Equal(0, menu.score.getRecordTime(1));
        Assert.Equal(0, menu.score.getTotalSwipes(1));
        Assert.Equal(0, PlayerPrefs.GetInt("levelcompleted"));
        Assert.Equal(0, PlayerPrefs.GetInt("gotopage"));
        Assert.Equal(0, PlayerPrefs.GetInt("firsttime"));
        // Clearing firsttime makes this count as a first launch again, so the tutorial at index 16
        // loads.
        Assert.Equal(16, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PanelsOpenAndClose()
    {
        PlayerPrefs.SetFloat("volume", -10);
        MenuController menu = Launch().menu;
        menu.enableOptionsMenu();
        Assert.True(menu.pausePanel.activeSelf);
        // Opening the options is expected to move the volume slider to the saved -10.
        Assert.Equal(-10, menu.GetComponent<SettingsMenu>().slider.value);
        menu.enableCreditsMenu();
        Assert.True(menu.creditsPanel.activeSelf);
        // Credits replace the options panel, and closing them brings the options back.
        Assert.False(menu.pausePanel.activeSelf);
        menu.disableCreditsMenu();
        Assert.False(menu.creditsPanel.activeSelf);
        Assert.True(menu.pausePanel.activeSelf);
        menu.disableOptionsMenu();
        Assert.False(menu.pausePanel.activeSelf);

        menu.coinPanel.SetActive(true);
        menu.disableCoinMenu();
        Assert.False(menu.coinPanel.activeSelf);
        // ContactOus shows the contact address in contactText.
        menu.ContactOus();
        Assert.Equal("contact@gamestudio.example", menu.contactText.text);
    }

    [Fact]
    public void VolumeSetsTheMixerAndFadesTheImages()
    {
        PlayerPrefs.SetFloat("volume", -8);
        SettingsMenu settings = Launch().menu.GetComponent<SettingsMenu>();
        Assert.True(settings.mixer.GetFloat("volume", out float saved));
        Assert.Equal(-8, saved);

        // Both the slider and SetVolume are set to -10, as a drag on the slider would do.
        settings.slider.value = -10;
        settings.SetVolume(-10);
        settings.mixer.GetFloat("volume", out float volume);
        Assert.Equal(-10, volume);
        Assert.Equal(-10, PlayerPrefs.GetFloat("volume"));
        // At -10 the two volume images are expected to fade to 0.25 and 0.75.
        Assert.Equal(0.25f, settings.volume0.color.a);
        Assert.Equal(0.75f, settings.volume1.color.a);
    }

    [Fact]
    public void CoinsComeEveryTwoMinutesUpToTen()
    {
        CoinsOverTime coins = Launch().coins;
        Text total = GameObject.Find("TotalCoins").GetComponent<Text>();
        // The test expects that neither a zero gap nor a gap of 00:05 adds any coins.
        foreach (string odd in new[] { "00:00", "00:05" })
        {
            coins.timeWhenCoinsWereAddedLast = "00:00";
            coins.timeNow = odd;
            coins.compareTimes();
        }
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));

        coins.timeNow = "00:06";
        coins.compareTimes();
        // A gap of 00:06 adds three coins, one for every two minutes, and the total label shows
        // the new count.
        Assert.Equal(3, PlayerPrefs.GetInt("coins"));
        Assert.Equal("3", total.text);
        // saved with its date and 24-hour clock, so that it reads back as now, past noon and midnight too
        DateTime saved = DateTime.Parse(coins.timeWhenCoinsWereAddedLast, null, DateTimeStyles.NoCurrentDateDefault);
        Assert.Equal(DateTime.Now, saved, TimeSpan.FromMinutes(1));
        Assert.Equal(coins.timeWhenCoinsWereAddedLast, PlayerPrefs.GetString("timeWhenCoinsWereAddedLast"));

        coins.timeWhenCoinsWereAddedLast = "00:00";
        coins.timeNow = "00:25";
        coins.compareTimes();
        // A gap of 00:25 would be worth twelve coins, but the total is capped at ten.
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));

        // Pressing F clears the firstTimeSettingTime preference.
        Input.Press(KeyCode.F);
        Engine.Step(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("firstTimeSettingTime"));
    }

    [Fact]
    public void ScoreKeepsTheBestTimeAndSwipes()
    {
        Score score = Launch().menu.score;
        foreach (float time in new[] { 30f, 40f, 25f }) score.setRecordTime(time, 2);
        foreach (int swipes in new[] { 9, 12, 6 }) score.setTotalSwipes(swipes, 2);
        // Only the lowest time and the lowest swipe count are kept, so 25 and 6 win.
        Assert.Equal(25, score.getRecordTime(2));
        Assert.Equal(6, score.getTotalSwipes(2));
        score.setLevelHasBeenCompleted(true, 4);
        Assert.Equal(4, PlayerPrefs.GetInt("levelcompleted"));
        // The getter returns the highest completed level stored, whatever level number it is
        // given.
        Assert.Equal(4, score.getLevelHasBeenCompleted(4));
        score.setLevelHasBeenCompleted(true, 2);
        // Completing level 2 afterwards does not lower the stored value of 4.
        Assert.Equal(4, score.getLevelHasBeenCompleted(2));
    }
}
