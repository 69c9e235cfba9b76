using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>A new game at the scene on a save holding only these lines.</summary>
    public static Play Start(string scene, params string[] prefs)
    {
        File.WriteAllLines("PlayerPrefs.txt", prefs);
        return new Play(scene);
    }

    /// <summary>The city with that mode's scene loaded over it, its first activity begun.</summary>
    public static Play InGame(string mode = "GamePlay", params string[] prefs)
    {
        Play play = Start("City", prefs.Concat(new[] { "Env=" + mode, "Mode=" + mode }).ToArray());
        play.Run("wait 1.2");
        return play;
    }

    public static string Do(this Play play, params string[] commands) => string.Concat(commands.Select(play.Run));

    public static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    /// <summary>Pickup, dialogue, drop and the "Thanks" dialogue of activity n.</summary>
    public static string Round(this Play play, int n = 0) =>
        play.Do("enter Pickup" + n, "wait 3", "call GameManager OK", "enter Drop" + n, "wait 3", "call GameManager OK");
}
