// The host's part, which Unity plays in the game: it makes the scenes, runs frames and turns a person's
// commands into taps, key presses, button clicks, waits, going to the background and back, and quitting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Host
{
    /// <summary>
    /// Each frame advances time by 0.02 seconds, so "wait 1" runs 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    public GameObject UI { get; private set; }
    public Dictionary<string, GameObject> Objects { get; private set; }

    /// <summary>The title scene's part: the settings, and the "UI" object made and started; its server request is answered.</summary>
    public void StartTitle(RuntimePlatform platform, SystemLanguage language, int width, int height, bool loadGame)
    {
        PlayerLoop.Reset();
        // The platform, language and screen size are set before the "UI" object is built, so its
        // scripts find them in place when they start.
        Application.platform = platform;
        Application.systemLanguage = language;
        Screen.width = width;
        Screen.height = height;
        UI = GameScene.BuildUI(loadGame);
        Frames(5);
    }

    /// <summary>Loads the GameMain scene and lays it out; its scripts start on the next frame.</summary>
    public void StartGame()
    {
        SceneManager.LoadScene("GameMain");
        // One frame runs after the load and before the GameMain objects are built. The second
        // frame, after Build, is the one in which their scripts start.
        Frames(1);
        Objects = GameScene.Build(Application.systemLanguage);
        Frames(1);
    }

    public void Frames(int count)
    {
        // The loop stops early once the game has quit. A count of zero or less runs no frame.
        for (int i = 0; i < count && !PlayerLoop.hasQuit; i++) PlayerLoop.Frame(FrameTime);
    }

    /// <summary>Runs one command line; unknown or broken commands print how to write them.</summary>
    public void Run(string line)
    {
        // Dropping empty entries lets repeated spaces pass. A blank line does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            // The word count picks the form: "tap X Y" taps a screen point and "tap NAME" taps an
            // object. Any other count falls through to the help text. A number that does not parse
            // throws FormatException, which Program catches.
            case "tap" when words.Length == 3:
                Tap(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                break;
            case "tap" when words.Length == 2:
                // GameObject.Find skips inactive objects, so a hidden object, or one without a
                // collider, is reported as nothing to tap.
                GameObject target = GameObject.Find(arg);
                if (target == null || target.GetComponent<Collider2D>() == null)
                    Console.WriteLine("nothing to tap is named " + arg);
                else
                    Tap(Camera.main.WorldToScreenPoint(target.transform.position));
                break;
            case "key" when words.Length == 2:
                Input.PressButton(arg);
                Frames(2);
                break;
            // Only the first two parts of the split are used, so "A.B.C" clicks A.B.
            case "click" when arg.Contains('.'):
                Click(arg.Split('.')[0], arg.Split('.')[1]);
                break;
            case "wait" when words.Length == 2:
                // The seconds become a rounded frame count. A negative value runs no frame.
                Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime));
                break;
            case "background":
                // Going to the background runs no frame; coming back runs one, so the game can
                // react.
                PlayerLoop.ApplicationPause(true);
                break;
            case "foreground":
                PlayerLoop.ApplicationPause(false);
                Frames(1);
                break;
            case "look":
                Look();
                break;
            case "quit":
                Application.Quit();
                // One frame lets the quit take effect; Program's read loop ends once
                // PlayerLoop.hasQuit is set.
                Frames(1);
                break;
            default:
                Console.WriteLine("commands: tap NAME | tap X Y | key Cancel | click Component.Method | wait SECONDS | background | foreground | look | quit");
                break;
        }
    }

    private void Tap(Vector2 screenPoint)
    {
        Input.Tap(screenPoint);
        Frames(2);
    }

    // As a UI button's OnClick: the public method of the scene's component of that type.
    private void Click(string component, string method)
    {
        // Every loaded assembly is searched for a Component type with this simple name, and the
        // first match is used.
        Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == component && typeof(Component).IsAssignableFrom(t));
        // FindObjectOfType skips inactive objects, so a component on a hidden panel produces the
        // "no button" message.
        UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        // Only public instance methods with no parameters can be clicked.
        MethodInfo m = type?.GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
        if (target == null || m == null)
        {
            Console.WriteLine("no button " + component + "." + method + " is shown");
            return;
        }
        m.Invoke(target, null);
        Frames(2);
    }

    private void Look()
    {
        // Destroyed objects compare equal to null and are left out. This needs StartGame to have
        // run; before that, Objects is null and Look throws.
        IEnumerable<GameObject> live = Objects.Values.Where(o => o != null);
        // If more than one view were active, the joined string would match no parent's name and
        // "shown" would be empty.
        string view = string.Join(", ", live.Where(o => o.name.StartsWith("view_") && o.activeSelf).Select(o => o.name));
        // The parent check comes first, so objects without a parent, such as ItemWindow, which has
        // no Renderer, never reach GetComponent<Renderer>().
        string shown = string.Join(", ", live.Where(o => o.transform.parent != null && o.transform.parent.name == view
            && o.activeInHierarchy && o.GetComponent<Renderer>().enabled).Select(o => o.name));
        string items = string.Join(", ", live.Where(o => o.name.StartsWith("itemget") && o.GetComponent<Renderer>().enabled).Select(o => o.name));
        Console.WriteLine("[Look] scene " + Application.loadedLevelName + "; view " + view + "; shown: " + shown + "; items: " + items);
        GameObject enlarged = live.FirstOrDefault(o => o.name.StartsWith("itemget") && o.GetComponent<Renderer>().sortingOrder == 18);
        // ItemWindow may have been destroyed, and then it compares equal to null.
        if (Objects["ItemWindow"] != null && Objects["ItemWindow"].GetComponent<CanvasRenderer>().GetAlpha() > 0f && enlarged != null)
            Console.WriteLine("[Look] item window shows " + enlarged.name);
        if (GameObject.Find("Opening") != null) Console.WriteLine("[Look] the opening is shown");
        if (GameObject.Find("PausePanel") != null) Console.WriteLine("[Look] the pause panel is shown");
    }
}
