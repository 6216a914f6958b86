using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as Play does (Logo, then MainScene) and drives it with Play's own command code.</summary>
public class GameRun
{
    readonly StringWriter output = new StringWriter();

    static GameRun()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(AppContext.BaseDirectory, "test-prefs.txt"));
    }

    /// <summary>From empty prefs unless keepPrefs (a second start); "wait 4" reaches the main menu.</summary>
    public static GameRun Start(bool keepPrefs = false, params string[] commands)
    {
        // The game's managers are static: a new process would start them from the saved prefs.
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        JewelMgr.Instance.Init();
        ScoreMgr.Instance.PlayerScore = 0;
        UnityEngine.Random.InitState(1);
        GameRun run = new GameRun();
        Console.SetOut(run.output);
        Play.Host.Start();
        return run.Do(commands);
    }

    /// <summary>A blank player with no scene, for components that the test places itself.</summary>
    public static void Blank()
    {
        Console.SetOut(new StringWriter());
        PlayerPrefs.DeleteAll();
        Engine.Reset();
    }

    public GameRun Do(params string[] commands)
    {
        foreach (string c in commands) Assert.True(Play.Host.Run(c), "the game ended at: " + c);
        return this;
    }

    /// <summary>What the commands printed since the last call.</summary>
    public string Printed()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }

    public string Show()
    {
        Printed();
        Play.Host.Run("show");
        return Printed();
    }

    public static GameObject Find(string name)
    {
        return Engine.SceneObjects().First(g => g.name == name && Root(g).name != "Prefabs");
    }

    static GameObject Root(GameObject g)
    {
        while (g.transform.parent != null) g = g.transform.parent.gameObject;
        return g;
    }

    public static bool Open(string name) { return Find(name).activeInHierarchy; }

    public static string BallMaterial() { return Find("qiu").GetComponent<MeshRenderer>().sharedMaterial.name; }
}
