using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (Screen, Input, GameManager, Sounds.Instance).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test, built and run as the example does, at a 1024x768 screen, with a
/// Sounds object and the standard output captured.
/// </summary>
public abstract class SceneTest
{
    protected readonly GameObject root = new GameObject("Scene");
    private readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Input.mousePosition = new Vector3(0, 0, 0);
        GameManager.GameState = GameStates.GameStart;
        GameManager.Score = 0;
        GameManager.Timer = 0;
        GameManager.ShotCount = 0;
        GameManager.GameSettings.Clear();
        Console.SetOut(output);
        Program.SoundsObject(root);
    }

    protected void Start()
    {
        root.BroadcastMessage("Awake");
        root.BroadcastMessage("Start");
    }

    protected void Frame(bool down = false, bool held = false, bool up = false)
    {
        Program.Frame(root, down, held, up);
    }

    protected List<string> Printed()
    {
        return new List<string>(output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
