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

    public static GameObject Runner => GameObject.Find("caracter_cont");

    // Plays from the main menu into the given level, until the runner runs.
    public string StartLevel(int level) =>
        Do("click continuar_bt", "click continuarSelect_bt", "click pantalla" + level, "click continuarIngame_bt", "wait 7.2");

    public static void Place(float x, float z)
    {
        Runner.transform.position = new Vector3(x, Runner.transform.position.y, z);
        var body = Runner.GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, body.velocity.z);
    }

    // Runs frames until the condition holds, for at most the given game time.
    public string Until(System.Func<bool> condition, float seconds = 10)
    {
        var log = new System.Text.StringBuilder();
        for (float t = 0; t < seconds && !condition(); t += Player.Step) log.Append(Do(""));
        Assert.True(condition());
        return log.ToString();
    }

    public string Show(string name) => Do("show " + name).Split('\n').First(l => l.StartsWith(name + ": ") || l.StartsWith("No active"));

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.FilePath);
        Assert.Equal("", string.Join("\n", Player.Errors));
    }
}
