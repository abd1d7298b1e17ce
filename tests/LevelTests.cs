using System;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    public LevelTests() => Fresh.Load("level3");

    [Fact]
    public void PauseStopsTimeAndMusicUntilResumed()
    {
        PlayerPrefs.SetFloat("volume", -12);
        GameObject button = new GameObject("Button");
        GameObject pauseMenu = new GameObject("PauseMenu");
        pauseMenu.SetActive(false);
        GameObject music = new GameObject("Music");
        AudioSource audio = music.AddComponent<AudioSource>();
        audio.outputAudioMixerGroup = new AudioMixerGroup { audioMixer = new AudioMixer() };
        PauseTheGame pause = music.AddComponent<PauseTheGame>();
        pause.PauseMenuUI = pauseMenu;
        // The first step applies the saved volume of -12 to the mixer of the music's output group.
        Engine.Step(0.02f);
        pause.mixer.GetFloat("volume", out float volume);
        Assert.Equal(-12, volume);

        pause.Pause();
        float pausedAt = Time.time;
        // With time stopped, a one-second step must leave Time.time where it was when the game
        // paused.
        Engine.Step(1);
        Assert.Equal(pausedAt, Time.time);
        Assert.False(button.activeSelf);
        Assert.True(pauseMenu.activeSelf);
        Assert.Equal(0, audio.pitch);
        // isGamePaused is static, so it outlives this object; Resume must clear it before any
        // later test runs.
        Assert.True(PauseTheGame.isGamePaused);

        pause.Resume();
        Assert.True(button.activeSelf);
        Assert.False(pauseMenu.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, audio.pitch);
        Assert.False(PauseTheGame.isGamePaused);

        // The level-select action stores page 2 for the start menu and loads the start scene.
        pause.LevelSelect();
        Assert.Equal(2, PlayerPrefs.GetInt("gotopage"));
        Assert.Equal("start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LightChangesColourOnTheBeatAndRefusesOtherSampleCounts()
    {
        Color red = new Color(1, 0, 0), blue = new Color(0, 0, 1);
        GameObject speaker = new GameObject("Speaker");
        AudioSource music = speaker.AddComponent<AudioSource>();
        beat_to_color beat = speaker.AddComponent<beat_to_color>();
        beat.aSource = music;
        beat.light = new GameObject("Light").AddComponent<Light>();
        beat.light.color = red;
        beat.colors = new[] { red, blue };
        beat.useLights = true;
        Engine.Step(0.1f);
        // Two steps on an all-silent spectrum must leave the light red.
        Engine.Step(0.1f);
        Assert.Equal(red, beat.light.color);

        music.spectrum = new float[512];
        // 512 samples is a power of two; with one band raised to 0.5, the light is expected to
        // turn blue within two steps.
        music.spectrum[2] = 0.5f;
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.Equal(blue, beat.light.color);
        Engine.Step(0.1f);
        Assert.Equal(blue, beat.light.color);
        // The colour holds for at least one more 0.1 s step and returns to red within 0.4 s after
        // that.
        Engine.Step(0.3f);
        Engine.Step(0.1f);
        Assert.Equal(red, beat.light.color);

        TextWriter stderr = Console.Error;
        StringWriter log = new StringWriter();
        // Standard error is captured so the refusal message can be checked, and the finally block
        // restores it.
        Console.SetError(log);
        try
        {
            beat_to_color odd = new GameObject("Odd").AddComponent<beat_to_color>();
            // 500 is not a power of two, so no band data is built and an error is logged.
            odd.numOfSamples = 500;
            Engine.Step(0.1f);
            Assert.Null(odd.band);
        }
        finally { Console.SetError(stderr); }
        Assert.Contains("freqData length 500 is not a power of 2", log.ToString());
    }

    [Fact]
    public void LaserStopsAtTheFirstHitThatIsNotABlock()
    {
        GameObject laser = new GameObject("Laser");
        laser.transform.position = new Vector3(1, 0, 0);
        LineRenderer line = laser.AddComponent<LineRenderer>();
        EdgeCollider2D edge = laser.AddComponent<EdgeCollider2D>();
        GameObject sparks = new GameObject("Sparks");
        sparks.transform.parent = laser.transform;
        Laser beam = laser.AddComponent<Laser>();
        beam.ps = sparks;
        beam.maskLayer = 1 << 8;
        // The ghost is on layer 0, outside the mask 1 << 8, so the ray passes straight through it.
        new GameObject("Ghost").AddComponent<Collider2D>().transform.position = new Vector3(1, 3, 0);
        GameObject wall = new GameObject("Wall") { layer = 8 };
        wall.AddComponent<Collider2D>();
        wall.transform.position = new Vector3(1, 10, 0);
        Engine.Step(0.02f);
        Assert.Equal(900, beam.range);
        Assert.Equal(new Vector3(1, 0, 0), line.GetPosition(0));
        // The ray goes up from (1, 0), and the wall's circle of radius 0.5 round (1, 10) is first
        // met at y = 9.5.
        Assert.Equal(new Vector3(1, 9.5f, 0), line.GetPosition(1));
        Assert.True(sparks.activeSelf);
        Assert.Equal(new Vector3(1, 9.5f, 0), sparks.transform.position);
        // The edge points are relative to the laser's position (1, 0), so the end point (1, 9.5)
        // becomes (0, 9.5).
        Assert.Equal(new[] { Vector2.zero, new Vector2(0, 9.5f) }, edge.points);

        GameObject block = new GameObject("Block") { layer = 8, tag = "block" };
        block.AddComponent<Collider2D>();
        block.transform.position = new Vector3(1, 5, 0);
        // A collider tagged block at y = 5 is on the mask's layer, yet the beam must still end at
        // the wall.
        Engine.Step(0.02f);
        Assert.Equal(new Vector3(1, 9.5f, 0), line.GetPosition(1));
        Assert.Equal(new Vector2(0, 9.5f), edge.points[1]);
    }

    [Fact]
    public void MovingObjectGoesUpWithScaledTimeAndLeavesAfterFifteenSeconds()
    {
        GameObject rock = new GameObject("Rock");
        rock.AddComponent<moveObjectInDir>().speed = 2;
        Engine.Step(0.5f);
        Time.timeScale = 0.5f;
        Engine.Step(1);
        Time.timeScale = 1;
        // Speed 2 gives 0.5 s × 2 = 1 at full scale plus 1 s × 0.5 × 2 = 1 at half scale, so y =
        // 2; this shows movement uses scaled time.
        Assert.Equal(2, rock.transform.position.y, 4);
        Engine.Step(14);
        Assert.NotNull(GameObject.Find("Rock"));
        Engine.Step(1);
        // The rock must still exist after 15.5 s of steps and be gone one second later.
        Assert.Null(GameObject.Find("Rock"));
    }

    [Fact]
    public void BossPlaysTheAnimationOfTheTriggerOnLevelFiveOnly()
    {
        Animator anim = new GameObject("Boss").AddComponent<Animator>();
        BossController boss = anim.gameObject.AddComponent<BossController>();
        boss.anim = anim;
        Collider2D trigger = new GameObject("smash").AddComponent<Collider2D>();
        // A trigger reported with 6 must neither play an animation nor destroy the trigger object.
        boss.onPlayerTriggeredEntered(6, trigger);
        Assert.Null(anim.stateName);
        Assert.NotNull(GameObject.Find("smash"));
        boss.onPlayerTriggeredEntered(5, trigger);
        // With 5, the state played is the trigger object's name, and that object is destroyed.
        Assert.Equal("smash", anim.stateName);
        Assert.Null(GameObject.Find("smash"));
    }
}
