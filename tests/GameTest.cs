using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game as its start does (Program.Boot, then typed commands) in a fresh working directory with its
/// own PlayerPrefs.txt and UI culture, and keeps what it printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string oldDir = Directory.GetCurrentDirectory();
    readonly TextWriter oldOut = Console.Out;
    readonly CultureInfo oldCulture = CultureInfo.CurrentUICulture;
    readonly StringWriter output = new StringWriter();
    protected readonly string dir;

    // Every hint marked seen, so no hint panel comes up unless a test asks for it.
    protected static readonly string[] HintsSeen = Enum.GetNames(typeof(TypeGuild)).Select(n => n + "=1").ToArray();

    protected GameTest()
    {
        dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
        Console.SetOut(output);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
    }

    protected string Output => output.ToString();

    /// <summary>Writes PlayerPrefs.txt before the game reads it.</summary>
    protected void Prefs(IEnumerable<string> lines)
    {
        File.WriteAllLines(Path.Combine(dir, "PlayerPrefs.txt"), lines);
    }

    protected string Pref(string key)
    {
        return File.ReadAllLines(Path.Combine(dir, "PlayerPrefs.txt")).Where(l => l.StartsWith(key + "="))
            .Select(l => l.Substring(key.Length + 1)).FirstOrDefault();
    }

    /// <summary>A saved board: big balls and three previews as (slot, colour), hints seen, plus extra keys.</summary>
    protected void Board((int pos, int color)[] big, (int pos, int color)[] small, params string[] extra)
    {
        var lines = new List<string>(HintsSeen) { "PLAY_CONTINUE=1", "SAVE_BALL_BIG_NUMBER=" + big.Length };
        for (int i = 0; i < big.Length; i++)
        {
            lines.Add("SAVE_BALL_BIG_POS" + i + "=" + big[i].pos);
            lines.Add("SAVE_BALL_BIG_COLOR" + i + "=" + big[i].color);
        }
        for (int i = 0; i < small.Length; i++)
        {
            lines.Add("SAVE_BALL_SMALL_POS" + i + "=" + small[i].pos);
            lines.Add("SAVE_BALL_SMALL_COLOR" + i + "=" + small[i].color);
        }
        Prefs(lines.Concat(extra));
    }

    /// <summary>Starts the game at the menu and runs the commands.</summary>
    protected void Start(params string[] commands)
    {
        Slot.ResetSlot();
        Program.Boot();
        Run(commands);
    }

    /// <summary>Starts, enters Play and takes the saved board.</summary>
    protected void Continue(params string[] commands)
    {
        Start("seed 1", "press Menu Play", "wait 3", "press PnAskPlayContinue Yes", "wait 1");
        Run(commands);
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Engine.Command(command);
        }
    }

    /// <summary>The slots holding big balls, by slot index, with their type.</summary>
    protected static Dictionary<int, int> BigBalls()
    {
        return SpawnBall.listBallBig.Select(b => b.GetComponentInChildren<Ball>())
            .ToDictionary(b => b.GetPosition(), b => b.GetTypeBall());
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public void Dispose()
    {
        Console.SetOut(oldOut);
        Directory.SetCurrentDirectory(oldDir);
        CultureInfo.CurrentUICulture = oldCulture;
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }
}
