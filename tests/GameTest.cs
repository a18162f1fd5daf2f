using System;
using System.IO;
using System.Linq;
using DRAVOLIN.Managers;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty saved data in a folder of its own and the game's static
/// flags cleared, with the log captured; scenes come from the example's scene code.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(Log);
        Engine.Reset(Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        Engine.SceneBuilder = Scenes.Build;
        GameConstants.TO_NEXT_LEVEL = false;
        GameConstants.IN_SAFE_ZONE = false;
        GameConstants.prefNames.Clear();
        GameConstants.LEVELNO = 0;
        LevelSelectionScript.next = false;
        ControllerSwitch.con = false;
        DetectTriggera.bombEnter = false;
        DetectTriggera.TaskUpdate = false;
    }

    public void Dispose() { Console.SetOut(console); }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames(3);
    }

    protected static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(1f / 30); }

    /// <summary>One line of the example's input: a press, a key, a trigger, a hit or a wait.</summary>
    protected static void Do(string line) { Program.Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }

    protected static GameObject Find(string name) { return Program.Find(name, true); }

    protected static bool Shown(string name) { return Find(name).activeInHierarchy; }

    /// <summary>Loads the gameplay scene on a saved chapter and stage and closes the mission briefing.</summary>
    protected static void Play(int chapter, int stage)
    {
        PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = chapter;
        PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = stage;
        Load("GamePlayScene");
        Do("GameManager.StartGame");
    }

    protected static string Text(string parent, string name)
    {
        return Text(Find(parent).GetComponentsInChildren<Transform>().Single(t => t.name == name).gameObject);
    }

    protected static string Text(string name) { return Text(Find(name)); }

    static string Text(GameObject go)
    {
        return go.GetComponent<TMPro.TextMeshProUGUI>()?.text ?? go.GetComponent<UnityEngine.UI.Text>().text;
    }
}
