using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts scenes through the example host and drives them with its commands. The stand-ins' static
/// state is reset around each test, and a script's throw (which the engine stand-in prints) fails it.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Engine.Reset();
        Console.SetOut(console);
        Assert.DoesNotContain("Exception in ", Printed);
    }

    protected string Printed { get { return output.ToString(); } }

    protected static void Start(int scene)
    {
        Program.Start(scene);
    }

    /// <summary>The level scene on the given level, past its objective screen.</summary>
    protected static void Level(int level)
    {
        PlayerPrefs.SetInt("level_Slt", level);
        Start(2);
        Do("click Game ContinueeObjectiveScreen", "wait 0.1");
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
    }

    protected static string[] Hits(string target, string other, int times)
    {
        return Enumerable.Repeat("hit \"" + target + "\" " + other, times).ToArray();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static float Fill(string name)
    {
        return GameObject.Find(name).GetComponent<Image>().fillAmount;
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected int Count(string printed)
    {
        return Printed.Split(printed).Length - 1;
    }
}
