using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through play/'s host: commands in, the screen read back.</summary>
public abstract class Playing
{
    protected readonly StringWriter log = new StringWriter();
    protected Host game;

    /// <summary>Opens a scene with the hearts and the play flag that earlier scenes would have left.</summary>
    protected void Open(int buildIndex, string hearts = "", string kateric = "")
    {
        Console.SetOut(log);
        PlayerPrefs.SetString("skupneTocke", hearts);
        PlayerPrefs.SetString("katericIgram", kateric);
        game = new Host(buildIndex);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            game.Command(command);
        }
    }

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>What the screen shows of NAME after its colon; null while it is not shown.</summary>
    protected string Seen(string name)
    {
        Match line = Regex.Match(game.Screen(), "^  " + Regex.Escape(name) + ": (.*)$", RegexOptions.Multiline);
        return line.Success ? line.Groups[1].Value : null;
    }

    protected string Text(string name)
    {
        return Seen(name)?.Trim('"');
    }
}
