using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game from its start, as the example runs it, on the player's typed actions.
/// </summary>
static class Game
{
    /// <summary>
    /// Starts afresh, with nothing saved and no money made, and returns what the actions print.
    /// </summary>
    public static string Start(params string[] actions)
    {
        PlayerPrefs.DeleteAll();
        para.oyunicipara = 0;
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Start();
        return output + Then(actions);
    }

    public static string Then(params string[] actions)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var action in actions)
        {
            Program.Act(action);
        }
        return output.ToString();
    }

    /// <summary>
    /// Walks up to the character that stands at x, presses vurus ten times and waits a moment.
    /// </summary>
    public static string Kill(int x)
    {
        return Then(Enumerable.Repeat("press vurus", 10).Prepend($"walk {x} 8").Append("wait 0.1").ToArray());
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
