/*
 * Base for xUnit play-through tests. The constructor sends Console output into a buffer before
 * booting the named scene, and Dispose restores the console and fails if the buffer mentions an
 * exception. The helpers read that log and look up the running scene's objects by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots a scene through the start and types lines as a player does; the log is captured, and a
/// script exception fails the test.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play(string scene)
    {
        Console.SetOut(log);
        Game.Boot(scene);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", Log);
    }

    protected string Log => log.ToString();
    /// <summary>
    /// Counts matching lines, not occurrences, so a line that mentions text twice counts once.
    /// </summary>
    protected int Count(string text) => Log.Split('\n').Count(line => line.Contains(text));
    protected static void Type(params string[] lines) => Array.ForEach(lines, Game.Run);
    protected static GameObject Find(string name) => Engine.Find(name, false);
    protected static bool Active(string name) => Engine.Find(name) != null;
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// Instantiated copies carry their prefab's name plus "(Clone)", which is what this matches.
    /// </summary>
    protected static int Clones(string name) => Engine.ActiveObjects().Count(go => go.name == name + "(Clone)");
}
