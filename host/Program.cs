using System;
using UnityEngine;

/// <summary>
/// The start: loads MainMenu and reads the host's commands from standard input, answering each on
/// standard output. The scripts' Debug.Log lines go to standard error.
/// </summary>
public static class Program
{
    public static void Start()
    {
        Engine.Reset();
        Engine.RegisterScene(0, "MainMenu", MenuScene.Build);
        Engine.RegisterScene(1, "SniperWarfare", PlayScene.Build);
        Engine.LoadScene(0);
        Engine.Frame();
    }

    public static void Main()
    {
        Start();
        UnityEngine.Random.InitState(Environment.TickCount);
        Console.WriteLine("MainMenu loaded. Commands: key K, hold K N, click Type.Method, swipe left|right, wait S, frames N, hit NAME TAG, particle NAME, shoot NAME, show NAME, list [TAG], prefs, scene, quit");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Commands.Run(line));
            if (Engine.QuitRequested) break;
        }
    }
}
