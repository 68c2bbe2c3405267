using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a clean engine in the example's Intro, keeps what it prints, and drives it with the
/// example's own input lines, as a user would.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(output);
        Start();
    }

    public void Dispose() { Console.SetOut(console); }

    protected void Start()
    {
        Host.Start();
        UnityEngine.Random.InitState(1);
    }

    protected string Output { get { return output.ToString(); } }
    protected int Count(string line) { return Regex.Matches(Output, "^" + Regex.Escape(line) + "(?!\\w)", RegexOptions.Multiline).Count; }
    protected static void Line(string line) { Host.Line(line); }
    protected static Status Status { get { return Object.FindObjectOfType<Status>(); } }
    protected static GameObject Player { get { return Status.thisPlayer; } }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    protected static bool Loaded(string scene) { return SceneManager.GetSceneByName(scene).IsValid(); }
    protected static string Text(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }
    /// <summary>The labels of the battle's option buttons that show.</summary>
    protected static string[] Labels() { return Object.FindObjectsOfType<UnityEngine.UI.Button>().Where(b => b.name.StartsWith("Option")).Select(b => b.GetComponentInChildren<UnityEngine.UI.Text>().text).ToArray(); }

    /// <summary>Skips the Intro into scene1 and lets its objects start.</summary>
    protected void EnterWorld()
    {
        Line("click IntroStop.Click true");
        Line("");
        Line("");
    }

    /// <summary>Holds W/A/S/D toward (x, z), x first, until it stands within a unit or the Player is hidden.</summary>
    protected static void WalkTo(float x, float z)
    {
        for (int i = 0; i < 800 && Player.activeSelf; i++)
        {
            Vector3 d = new Vector3(x, 0, z) - Player.transform.position;
            if (Math.Abs(d.x) > 1) Line(d.x > 0 ? "D" : "A");
            else if (Math.Abs(d.z) > 1) Line(d.z > 0 ? "W" : "S");
            else if (Player.GetComponent<Rigidbody>().velocity.magnitude > 1) Line("");
            else return;
        }
    }

    /// <summary>Back to the free lane at z = 0, along it to x, then to z.</summary>
    protected static void Visit(float x, float z)
    {
        WalkTo(Player.transform.position.x, 0);
        WalkTo(x, 0);
        WalkTo(x, z);
    }

    /// <summary>Back to the lane, then after the enemy until the battle hides the Player.</summary>
    protected static void Approach(string enemy)
    {
        Transform target = Find(enemy).transform;
        WalkTo(Player.transform.position.x, 0);
        WalkTo(target.position.x, 0);
        for (int i = 0; i < 5 && Player.activeSelf; i++) WalkTo(target.position.x, target.position.z);
    }

    /// <summary>Chooses a move, then confirms rounds, a frame apart, until the battle scene is gone.</summary>
    protected static void Fight(int category, int option, int rounds = 30)
    {
        Line("click BattleUI.CategoryInteract " + category);
        Line("click BattleUI.OptionInteract " + option);
        for (int i = 0; i < rounds && (Loaded("scene3") || Loaded("scene2")); i++)
        {
            Line("click BattleUI.SetConfirm true");
            Line("");
            Line("");
        }
    }
}
