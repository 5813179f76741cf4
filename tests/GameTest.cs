// Runs the game as the start does, through example/'s layout and the player loop, and reads what it prints.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine is one world per process: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected const string Ad = "[AdMob] interstitial shown";
    protected const string EmptySpot = "tap 320 900";

    protected readonly Host host = new Host();
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "escape-room-prefs-" + Guid.NewGuid() + ".txt");
    private int read;

    protected GameTest()
    {
        Console.SetOut(output);
        PlayerPrefs.path = prefsFile;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    /// <summary>Starts the game as the start command does, and returns what it printed.</summary>
    protected string Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, SystemLanguage language = SystemLanguage.English,
        bool loadGame = false, int width = 640, int height = 960)
    {
        host.StartTitle(platform, language, width, height, loadGame);
        host.StartGame();
        return Run();
    }

    /// <summary>Starts and dismisses the opening.</summary>
    protected void Play(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
    {
        Start(platform);
        Run("tap Opening_us");
    }

    /// <summary>Runs command lines and returns what was printed since the last call.</summary>
    protected string Run(params string[] lines)
    {
        foreach (string line in lines) host.Run(line);
        string all = output.ToString();
        string text = all.Substring(read);
        read = all.Length;
        return text;
    }

    protected string Taps(string name, int times)
    {
        return Run(Enumerable.Repeat("tap " + name, times).ToArray());
    }

    protected GameObject Obj(string name) { return host.Objects[name]; }

    protected bool Shown(string name) { return Obj(name).GetComponent<Renderer>().enabled; }

    protected string ActiveView { get { return string.Join(",", host.Objects.Values.Where(o => o.name.StartsWith("view_") && o.activeSelf).Select(o => o.name)); } }

    protected StartOptions Options { get { return host.UI.GetComponent<StartOptions>(); } }

    protected AnalyticsManager Counters { get { return SingletonMonoBehaviour<AnalyticsManager>.Instance; } }

    protected static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

    // From view 0: items 4 and 0, ending in view 2.
    protected void GetItems4And0()
    {
        Run("tap RBtn_view_0", "tap 01_base1_2_Item4Not", EmptySpot, "tap RBtn_view_1", "tap 02_base2_2_Item0Not", EmptySpot);
    }

    // From view 2: Box2 (5-9-1-6), ending in view 2.
    protected void OpenBox2()
    {
        Run("tap move_view_7");
        Taps("07_Number_0", 5); Taps("07_Number_1", 9); Taps("07_Number_2", 1); Taps("07_Number_3", 6);
        Run("wait 1", EmptySpot);
    }

    // From view 0: Box1 (5-2-5-4, the last dial turned past 9 first), ending in view 0.
    protected void OpenBox1()
    {
        Run("tap move_view_5");
        Taps("05_Number_3", 14); Taps("05_Number_0", 5); Taps("05_Number_1", 2); Taps("05_Number_2", 5);
        Run("wait 1", EmptySpot);
    }

    // From view 0: Box3 (colour states 0-4-3-1, the first marker turned round once), ending in view 0.
    protected void OpenBox3()
    {
        Run("tap move_view_4");
        Taps("04_T0", 7); Taps("04_T1", 4); Taps("04_T2", 3); Taps("04_T3", 1);
        Run("wait 1", EmptySpot);
    }
}
