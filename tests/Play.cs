using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's commands from a fresh start, with Random seeded.
/// </summary>
public abstract class Play
{
    readonly StringWriter _screen = new StringWriter();
    readonly Host _host;

    protected Play()
    {
        Random.InitState(1);
        LoseController.LevelToLoad = null;
        _host = new Host(_screen);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected string Run(params string[] lines)
    {
        var start = _screen.GetStringBuilder().Length;
        foreach (var line in lines)
            _host.Run(line);
        return _screen.ToString().Substring(start);
    }

    protected string Load(string scene)
    {
        SceneManager.LoadScene(scene);
        return Run("wait 0.02");
    }

    protected string Level1()
    {
        return Load("Scene1") + Run("wait 5", "next", "next", "next");
    }

    protected string Level2()
    {
        return Load("Scene2") + Run("wait 5", "next", "next");
    }

    /// <summary>
    /// Talks the bodyguard past trust 50 in his third tier, which lets the player near the
    /// ambassador.
    /// </summary>
    protected void GrantAccess()
    {
        Find<Agent>("Agent").Trust = 60;
        Run("click Agent", "next", "answer 1", "next", "next", "wait 0.5", "next");
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Speech
    {
        get { return Object.FindObjectOfType<Speech>()?.GetComponentInChildren<UnityEngine.UI.Text>().text; }
    }
}
