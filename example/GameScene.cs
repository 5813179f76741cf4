// The scenes laid out in code, as the Unity editor would hold them: the "UI" object of the title scene and
// the GameMain scene. Sprites and clips are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GameScene
{
    /// <summary>
    /// Copied onto StartOptions.BundleID when BuildUI makes the "UI" object.
    /// </summary>
    public const string BundleID = "jp.example.escaperoom";

    // The objects of each view, named by the view's number; the L/R buttons and Return_view_N are added to them.
    private static readonly string[][] ViewContents =
    {
        new[] { "00_base0_2_Box1Open", "00_base0_2_RefrigeratorOpen", "00_T0", "00_T1", "00_T2", "00_T3", "move_view_4", "move_view_5" },
        new[] { "01_base1_2_Item4Not", "move_view_6", "move_view_8" },
        new[] { "02_base2_2_Box2Open", "02_base2_2_Item0Not", "move_view_7", "move_view_9" },
        new[] { "03_base3_2_Lamp0", "03_base3_2_Lamp1", "03_base3_2_Lamp2", "03_base3_2_Lamp3", "03_base3_2_Lamp4",
                "03_base3_2_RefrigeratorOpen", "03_base3_3", "move_view_10", "move_view_11" },
        new[] { "04_T0", "04_T1", "04_T2", "04_T3" },
        new[] { "05_Number_0", "05_Number_1", "05_Number_2", "05_Number_3" },
        new string[0],
        new[] { "07_Number_0", "07_Number_1", "07_Number_2", "07_Number_3" },
        new string[0],
        new string[0],
        new[] { "10_Number_0", "10_Number_1", "10_Number_2", "10_Number_3", "10_Number_4",
                "10_zoom6_2_Lamp0", "10_zoom6_2_Lamp1", "10_zoom6_2_Lamp2", "10_zoom6_2_Lamp3", "10_zoom6_2_Lamp4" },
        new string[0],
    };

    /// <summary>The "UI" object of the title scene, kept across scenes: StartOptions, ShowPanels, Pause, QuitApplication.</summary>
    public static GameObject BuildUI(bool loadGame)
    {
        var ui = new GameObject("UI");
        StartOptions options = ui.AddComponent<StartOptions>();
        // Read by other scripts through StartOptions.
        options.AdWaitTime_Base = 300f;
        options.BundleID = BundleID;
        options.LoadGameFlag = loadGame;
        // The clip is given its length of 3 seconds here. StartOptions documents that GameMain
        // invokes LoadEnding once the fade has run half its length, which would be 1.5 seconds
        // with this value.
        options.fadeColorAnimationClip = new AnimationClip { name = "FadeColor", length = 3f };
        // The fade Animator sits on the "UI" object itself, so it survives the scene change
        // together with StartOptions.
        options.animColorFade = ui.AddComponent<Animator>();
        options.Options_Advertisement1_AURL = "https://apps.example/android/advertisement1";
        options.Options_Advertisement1_iURL_JP = "https://apps.example/ios/jp/advertisement1";
        options.Options_Advertisement1_iURL_US = "https://apps.example/ios/us/advertisement1";
        ShowPanels panels = ui.AddComponent<ShowPanels>();
        // Passing false for tappable means the pause panel and its tint get no collider. Their z
        // of -8 and -7 sets them in front of the scene objects at z 0.
        panels.pausePanel = Make("PausePanel", ui.transform, 0, 0, -8, false);
        panels.optionsTint = Make("OptionsTint", ui.transform, 0, 0, -7, false);
        // Both panels start hidden; ShowPanels.ShowPausePanel turns them on together. Host.Look
        // reports the pause panel only while it is active, because GameObject.Find skips inactive
        // objects.
        panels.pausePanel.SetActive(false);
        panels.optionsTint.SetActive(false);
        ui.AddComponent<Pause>();
        ui.AddComponent<QuitApplication>();
        // Marking the root as kept on load is what lets this object outlive Host.StartGame's
        // LoadScene("GameMain"). So BuildUI must run before the scene is loaded.
        Object.DontDestroyOnLoad(ui);
        return ui;
    }

    /// <summary>The GameMain scene; returns its objects by name.</summary>
    public static Dictionary<string, GameObject> Build(SystemLanguage language)
    {
        // The camera sits at z -10, behind every object made here, whose z values run from -8 to
        // 0.
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Camera cam = camera.AddComponent<Camera>();

        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Clips are named BGM0 to BGM2 and SE0 to SE24. SoundManager indexes these arrays
        // directly, so a BGM index above 2 or an SE index above 24 throws.
        sound.BGM = Enumerable.Range(0, 3).Select(i => new AudioClip("BGM" + i)).ToArray();
        sound.SE = Enumerable.Range(0, 25).Select(i => new AudioClip("SE" + i)).ToArray();
        // These objects get their components through the constructor's type list and are not added
        // to the returned dictionary.
        new GameObject("AnalyticsManager", typeof(AnalyticsManager));
        new GameObject("DialogManager", typeof(DialogManager));
        new GameObject("ReturnTitle", typeof(ReturnTitle));
        Resources.Add("Prefabs/AdMobManager", new GameObject("AdMobManager", typeof(AdMobManager)));

        var all = new Dictionary<string, GameObject>();
        // The loop makes one view per row of ViewContents, that is view_0 to view_11, and the view
        // number is the row index.
        for (int v = 0; v < ViewContents.Length; v++)
        {
            GameObject view = Make("view_" + v, null, 0, 0, 0, false);
            all[view.name] = view;
            // Views 0 to 3 get left and right buttons at x -2.8 and 2.8. Views 4 to 11 get only a
            // Return button at y -3, so a view with an empty row holds nothing but that button.
            if (v <= 3)
            {
                all["LBtn_view_" + v] = Make("LBtn_view_" + v, view.transform, -2.8f, 0, 0, true);
                all["RBtn_view_" + v] = Make("RBtn_view_" + v, view.transform, 2.8f, 0, 0, true);
            }
            else
            {
                all["Return_view_" + v] = Make("Return_view_" + v, view.transform, 0, -3f, 0, true);
            }
            for (int k = 0; k < ViewContents[v].Length; k++)
            {
                string name = ViewContents[v][k];
                // Lamps, open doors, the "00_T" objects and "03_base3_3" get no collider and
                // cannot be tapped. For example, "00_T0" is not tappable, while "04_T0" in view 4
                // is.
                bool tappable = !(name.Contains("Lamp") || name.Contains("Open") || name.StartsWith("00_T") || name == "03_base3_3");
                // Objects are laid out in a 3-column grid: the column k % 3 gives x -1.6, 0 or
                // 1.6, and each row k / 3 lowers y by 1.3 from 3.5. For example, k = 7 gives x 0
                // and y 0.9.
                GameObject obj = Make(name, view.transform, -1.6f + 1.6f * (k % 3), 3.5f - 1.3f * (k / 3), 0, tappable);
                // Each dial gets the ten sprites digit0 to digit9, so Roll_Number.SetNumber takes
                // only 0 to 9.
                if (name.Contains("_Number_")) obj.AddComponent<Roll_Number>().sprites = Sprites("digit", 10);
                // Objects are keyed by name alone, so a repeated name in ViewContents would
                // replace the earlier entry.
                all[name] = obj;
            }
        }

        // The opening lies in front of everything, in the system language.
        GameObject opening = Make("Opening", null, 0, 0, -5, false);
        // Only Japanese gets "Opening_jp"; every other language gets "Opening_us".
        string openingName = language == SystemLanguage.Japanese ? "Opening_jp" : "Opening_us";
        // The collider is 6.4 by 9.6, so a tap anywhere in that area hits the opening.
        all[openingName] = Make(openingName, opening.transform, 0, 0, -5, true, 6.4f, 9.6f);

        // The item bar: BottomScreen lies in front of the slots.
        all["BottomScreen"] = Make("BottomScreen", null, 0, -4.2f, -1, true, 6.4f, 1.2f);
        // The five slots sit at x -2.4, -1.2, 0, 1.2 and 2.4 on the bar's row.
        for (int i = 0; i < 5; i++)
        {
            GameObject slot = Make("itemget" + i, null, -2.4f + 1.2f * i, -4.2f, 0, true, 2f, 2f);
            slot.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // Host.Look treats a slot whose sortingOrder is 18 as the enlarged item, so a slot at
            // 40 is not reported as enlarged.
            slot.GetComponent<Renderer>().sortingOrder = 40;
            // Each slot has two sprites, for example itemget0_0 and itemget0_1, so
            // Item_Number.SetItem takes only 0 or 1.
            slot.AddComponent<Item_Number>().sprites = Sprites("itemget" + i + "_", 2);
            all[slot.name] = slot;
        }
        foreach (string name in new[] { "icon_options", "MovieAD" })
            all[name] = Make(name, null, name == "MovieAD" ? -2.7f : 2.7f, 4.3f, -1, true);
        foreach (string name in new[] { "ADFrame", "ClickEffect", "ReturnBtnEffect" })
            all[name] = Make(name, null, 0, 0, -2, false);
        // These two objects are not built through Make, so they get no SpriteRenderer and no
        // collider. Host.Look reads ItemWindow's CanvasRenderer alpha.
        all["ItemWindow"] = new GameObject("ItemWindow", typeof(CanvasRenderer));
        all["FadeImage"] = new GameObject("FadeImage", typeof(Animator));

        var game = new GameObject("GameMain");
        // GameMain is given the camera directly, not looked up.
        game.AddComponent<GameMain>().cam = cam;
        all[game.name] = game;
        return all;
    }

    /// <summary>
    /// Position is set in world coordinates whatever the parent is. A collider, and so a way to
    /// tap, exists only when tappable is true. The sprite takes the object's name.
    /// </summary>
    private static GameObject Make(string name, Transform parent, float x, float y, float z, bool tappable, float width = 1f, float height = 1f)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent);
        obj.transform.position = new Vector3(x, y, z);
        obj.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        if (tappable) obj.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return obj;
    }

    private static Sprite[] Sprites(string prefix, int count)
    {
        // Sprite names are the prefix followed by the index; for example, Sprites("digit", 10)
        // gives digit0 to digit9.
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
    }
}
