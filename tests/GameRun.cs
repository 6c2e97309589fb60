// Starts the game through the start's own boot, with its own saved-progress file, and drives it
// with the console's commands, keeping what it writes.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public GameRun(params (string key, int value)[] saved)
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Console.SetOut(output);
        Program.Boot();
    }

    public MainControl Main => GameObject.Find("Main").GetComponent<MainControl>();

    public string Log => output.ToString();

    // Runs the commands and gives back what they wrote.
    public string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) Player.Execute(command);
        return output.ToString().Substring(from);
    }

    public string Show(string name) => Do("show " + name).Split('\n').First(l => l.StartsWith(name + ": ") || l.StartsWith("No active"));

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.FilePath);
        Assert.Empty(Player.Errors);
    }
}
