using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the host as a user would (fresh PlayerPrefs, MainMenu loaded) and hands it commands.
/// The engine is one per process, so the tests run one after another.
/// </summary>
public static class Run
{
    public static void Start(string adsUrl = "http://localhost:1/AdsData.xml", bool freshPrefs = true)
    {
        if (freshPrefs)
        {
            string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        }
        Environment.SetEnvironmentVariable("ADS_URL", adsUrl);
        Soomla.Store.Billing.Paid = false;
        Engine.Quiet = true;
        Program.Start();
    }

    /// <summary>Runs the commands; a script error on the way fails the test.</summary>
    public static string Do(params string[] commands)
    {
        string answer = "";
        foreach (string command in commands)
        {
            answer = Commands.Run(command);
            Assert.DoesNotContain("errors:", answer);
        }
        return answer;
    }

    /// <summary>From the menu into the play scene at the given level, as a user gets there.</summary>
    public static void Play(int level)
    {
        Do("click MenuUIManager.showLevelScreen", "click MenuUIManager.Level" + level, "click MenuUIManager.PlayGame", "frames 4");
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>Runs frames until the condition holds, failing after the given seconds.</summary>
    public static void Until(Func<bool> condition, float seconds)
    {
        for (int frame = 0; !condition(); frame++)
        {
            Assert.True(frame < seconds / Engine.FrameTime, "not within " + seconds + " s");
            Do("frames 1");
        }
    }

    public static GameObject Obj(string name) { return Commands.Find(name); }

    public static bool Active(string name) { return Obj(name).activeInHierarchy; }

    public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }

    public static string Sprite(string name) { return Obj(name).GetComponent<Image>().sprite.name; }

    public static bool Button(string name) { return Obj(name).GetComponent<Button>().enabled; }

    public static int Count(string name) { return Engine.Objects.Count(go => go.name == name && go.activeInHierarchy); }

    public static bool Logged(string line) { return Engine.Log.Contains(line); }

    public static T Get<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }
}
