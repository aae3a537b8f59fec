using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the host as the start command does, from fresh PlayerPrefs and time scale, and
// reads what the game prints.
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GamePlay.next = false;
        Application.quitRequested = false;
        Console.SetOut(output);
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Host.Run(command);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Do("wait 0.1");
    }

    protected static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    protected static bool Shown(string name) => Engine.objects.Any(o => o.name == name && o.activeSelf);

    protected int Said(string text) => output.ToString().Split('\n').Count(line => line.Contains(text));
}
