// The host's part of the scene "start": builds, in code, what the scene file holds, as Unity would load it.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Plays the part of the scene file: every object the menu scripts reach, by field or by name, is
/// created here, and Enter and Exit play the part of the physics engine.
/// </summary>
public class StartScene
{
    /// <summary>
    /// Seventeen names: "start" at index 0, "level1" to "level15" at indexes 1 to 15, and
    /// "tutorial" at 16, so a level's number equals its build index.
    /// </summary>
    public static readonly string[] BuildList =
        new[] { "start" }.Concat(Enumerable.Range(1, 15).Select(i => "level" + i)).Append("tutorial").ToArray();

    public readonly MenuController menu;
    public readonly Collider2D selector;
    public readonly CoinsOverTime coins;

    public StartScene()
    {
        // This must come first, because LoadScene looks the name up in this list. It also destroys
        // every existing object, so whatever a previous StartScene built is gone before this one
        // builds its own.
        SceneManager.scenesInBuild = BuildList;
        SceneManager.LoadScene("start");

        // The MainCamera tag, on an active object, is what Camera.main searches for.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        menu = camera.AddComponent<MenuController>();
        camera.AddComponent<Score>();
        SettingsMenu settings = camera.AddComponent<SettingsMenu>();

        menu.isUsingLiteVersion = true;
        menu.fsm = new GameObject("FSM").AddComponent<PlayMakerFSM>();
        menu.pausePanel = Panel("OptionsPanel");
        menu.creditsPanel = Panel("CreditsPanel");
        menu.coinPanel = Panel("CoinPanel");
        menu.helpPanel = Panel("HelpPanel");
        menu.purchaseTheGamePanel = Panel("PurchasePanel");
        menu.resetValuesText = Label("ResetText", "Reset Data?");
        menu.contactText = Label("ContactText", "Contact us");
        menu.coinText = Label("CoinText", "");
        menu.WatchAddText = Label("WatchAdText", "");
        menu.ButtonText = Label("ButtonText", "");
        menu.GoalTimeText = Label("GoalTime", "Goal time:");
        menu.BestTimeText = Label("BestTime", "Best time:");
        // Sixteen goal times, indexed by level, each 10 × level + 20: index 0 gives 20, index 1
        // gives 30, index 15 gives 170.
        menu.GoalTimes = Enumerable.Range(0, 16).Select(level => 10f * level + 20).ToArray();

        menu.playButton = new GameObject("startTheGame");
        menu.playButton.AddComponent<Image>();
        // The play button starts out not interactable.
        menu.playButton.AddComponent<Button>().interactable = false;

        settings.mixer = new AudioMixer();
        settings.slider = new GameObject("Slider").AddComponent<Slider>();
        settings.coloralpha = new Color(1, 1, 1);
        settings.volume0 = new GameObject("Volume0").AddComponent<Image>();
        settings.volume1 = new GameObject("Volume1").AddComponent<Image>();
        settings.PauseMenuUI = menu.pausePanel;

        new GameObject("Horizontal Scroll Snap").AddComponent<ScrollSnapBase>();
        for (int level = 1; level <= 15; level++)
        {
            new GameObject("time" + level).AddComponent<TextMesh>();
            new GameObject("totalswipes" + level).AddComponent<TextMesh>();
            // Each tile is named by its bare number, which is how Enter and Exit find it. Its
            // sprite starts at alpha 0.4.
            GameObject tile = new GameObject(level.ToString());
            tile.AddComponent<OnLevelTextTrigger>();
            tile.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.4f);
        }

        // This collider is the argument of every trigger message. It keeps the stub's default
        // position and radius.
        selector = new GameObject("Selector") { tag = "selectlevel" }.AddComponent<Collider2D>();
        // TotalCoins is kept in no field, so the scripts can reach it only by name, through
        // GameObject.Find.
        Label("TotalCoins", "0");
        coins = new GameObject("Coins").AddComponent<CoinsOverTime>();
    }

    // What Unity's physics delivers when the selector enters or leaves a level tile.
    public void Enter(int level) => GameObject.Find(level.ToString()).SendMessage("OnTriggerEnter2D", selector);
    /// <summary>
    /// For both Enter and Exit, Find returns only active objects, so the tile must be active.
    /// SendMessage then calls the named method on each component of the tile that has it.
    /// </summary>
    public void Exit(int level) => GameObject.Find(level.ToString()).SendMessage("OnTriggerExit2D", selector);

    /// <summary>
    /// Panels are created inactive, so each one starts hidden.
    /// </summary>
    static GameObject Panel(string name)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(false);
        return panel;
    }

    static Text Label(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
