// Does the Unity player's part: builds the scene's objects, then runs the frames on the console's commands.
using System;
using UnityEngine;

public static class Scene
{
    public static void Build()
    {
        // AddComponent runs Awake at once, so DataController.dataController is set before MainMenu
        // is added.
        new GameObject("DataController").AddComponent<DataController>();
        new GameObject("StepController").AddComponent<StepController>();
        new GameObject("MealTable").AddComponent<MealTable>();
        MainMenu mainMenu = new GameObject("MainMenu").AddComponent<MainMenu>();
        // These fields are filled after MainMenu's Awake but before its Start, which the first
        // frame calls.
        mainMenu.mySkin = new GUISkin();
        mainMenu.skin2 = new GUISkin();
        mainMenu.runInfo = new GameObject("RunInfo").AddComponent<GUIText>();
        mainMenu.marketIcon = new Texture2D();
        mainMenu.sounds = new AudioSource[] { new GameObject("EndSound").AddComponent<AudioSource>(), new GameObject("CircleSound").AddComponent<AudioSource>() };
    }

    static void Main()
    {
        Build();
        // Reads one command a line from standard input until the input ends or Application.Quit
        // sets the quit flag.
        Engine.Run(Console.In);
    }
}
