// Plays the start scene as a new player would, and prints what each step shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Step runs Awake, Start and then Update on every MonoBehaviour the scene built, so whatever the
// menu does on launch has happened before the active scene is read back.
new StartScene();
Engine.Step(0.02f);
Scene scene = SceneManager.GetActiveScene();
Console.WriteLine($"First launch: scene {scene.buildIndex} ({scene.name})");

// Building the scene again reloads "start", which destroys every object of the first build, so
// from here on only this instance's menu, selector and play button are live.
StartScene start = new StartScene();
MenuController menu = start.menu;
Engine.Step(0.02f);
Console.WriteLine($"Next launch: scene {SceneManager.GetActiveScene().name}, help panel shown: {menu.helpPanel.activeSelf}");
menu.disableHelpPanel();
Console.WriteLine($"Help dismissed: help panel shown: {menu.helpPanel.activeSelf}");

GameObject play = GameObject.Find("startTheGame");
// Enter sends the trigger message to tile "1", and the Step after it lets Update react before the
// play button, the time texts and the tile's alpha are read.
start.Enter(1);
Engine.Step(0.02f);
Console.WriteLine($"Selector on tile 1: play button interactable {play.GetComponent<Button>().interactable}, alpha {play.GetComponent<Image>().color.a}; "
    + $"{menu.GoalTimeText.text}; {menu.BestTimeText.text}; tile 1 alpha {GameObject.Find("1").GetComponent<SpriteRenderer>().color.a}");

menu.loadScene();
Console.WriteLine($"Play pressed with no coins: coin panel shown {menu.coinPanel.activeSelf}: {menu.coinText.text} / {menu.WatchAddText.text} / {menu.ButtonText.text}");

// No Step follows this Enter, so only what the trigger handler itself sets on the play button
// shows up in the next line.
start.Enter(2);
Console.WriteLine($"Selector on tile 2 (locked): play button interactable {play.GetComponent<Button>().interactable}, alpha {play.GetComponent<Image>().color.a}");

start.Exit(1);
Engine.Step(0.02f);
Console.WriteLine($"Selector leaves tile 1: {menu.GoalTimeText.text} / {menu.BestTimeText.text}; tile 1 alpha {GameObject.Find("1").GetComponent<SpriteRenderer>().color.a}");
