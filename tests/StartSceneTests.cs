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
    public static void Load(string sceneName)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        SceneManager.scenesInBuild = StartScene.BuildList;
        SceneManager.LoadScene(sceneName);
    }
}

public class StartSceneTests
{
    public StartSceneTests() => Fresh.Load("start");

    // A launch of "start" after the first.
    static StartScene Launch()
    {
        PlayerPrefs.SetInt("firsttime", 1);
        StartScene scene = new StartScene();
        Engine.Step(0.02f);
        return scene;
    }

    [Fact]
    public void FirstLaunchGoesToTheTutorial()
    {
        new StartScene();
        Engine.Step(0.02f);
        Assert.Equal(16, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("Main Camera"));
    }
}
