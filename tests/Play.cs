using System.Linq;
using com.apptutti.sdk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does: its scenes, its commands.</summary>
static class Play
{
    static Play() => Scenes.Register();

    /// <summary>A new run of the program, on the prefs the last one left unless fresh.</summary>
    public static void Launch(int scene = 0, bool fresh = true)
    {
        if (fresh) PlayerPrefs.DeleteAll();
        GameManager.won = PauseMenu.GameIsPaused = MINETOGGLE.toogleison = false;
        Scorescript.scorevalue = Movesscript.movesvalue = 0;
        var sdk = ApptuttiSDK.GetInstance();
        (sdk.paid, sdk.adsEnabled, sdk.sdkExit, AndroidJavaClass.failure) = (false, true, false, null);
        sdk.owned.Clear();
        Engine.Launch(scene);
    }

    /// <summary>Opens the menu in a language with help seen, picks a difficulty if given, and starts a round.</summary>
    public static void Round(string difficulty = null, string l = "")
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Lang", l == "" ? "Eng" : "Chn");
        PlayerPrefs.SetInt("Firsttime", 1);
        Launch(0, fresh: false);
        if (difficulty != null) Do("press Options" + l, "press " + difficulty + l, "press OptionsBack" + l);
        Do("press Start" + l);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    public static bool Visible(string name) => GameObject.Find(name) != null;
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Label(string name) => Get<Text>(name).text;
    public static int Count(string name) => Engine.Active.Count(g => g.name == name);
    public static bool Logged(string line) => Engine.log.Contains(line);
}
