// The scene starts, the opening, looking around, picking up and inspecting items.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the first seconds of play and the basic room controls through Start, Play and Run. It
/// covers what shows after loading, the camera viewport for two screen shapes, the opening screen
/// taking taps, turning and zooming between views, and picking up and inspecting items. Each test
/// reads its result from the log that Run returns, or from the active view, shown objects, alpha
/// values, positions and sorting orders.
/// </summary>
public class StartTests : GameTest
{
    [Fact]
    public void SceneStartsWithOnlyView0AndTheBgmAfterOneAndAHalfSeconds()
    {
        string started = Start();

        // The ad manager must exist only as an instantiated clone, with no object under the plain
        // name in the scene.
        Assert.NotNull(GameObject.Find("AdMobManager(Clone)").GetComponent<AdMobManager>());
        Assert.Null(GameObject.Find("AdMobManager"));
        Assert.Equal("view_0", ActiveView);
        for (int i = 0; i < 5; i++) Assert.False(Shown("itemget" + i));
        // None of the opened boxes, the open refrigerator or that view 3 object may show before
        // play begins.
        Assert.False(Shown("00_base0_2_Box1Open") || Shown("02_base2_2_Box2Open") || Shown("00_base0_2_RefrigeratorOpen") || Shown("03_base3_3"));
        Assert.NotNull(GameObject.Find("Opening"));
        Assert.DoesNotContain("NullReferenceException", started);

        // BGM1 must start between 1.4 and 1.6 seconds after the scene starts.
        Assert.DoesNotContain("[Audio] play BGM1", Run("wait 1.4"));
        Assert.Contains("[Audio] play BGM1", Run("wait 0.2"));
    }

    /// <summary>
    /// Both rows give a centred 2:3 viewport. For 1536 by 2048, width 0.8889 gives about 1365 by
    /// 2048 pixels and x = (1 - 0.8889) / 2 = 0.0556. For 1080 by 2340, height 0.6923 gives 1080 by
    /// 1620 pixels and y = (1 - 0.6923) / 2 = 0.1538.
    /// </summary>
    [Theory]
    [InlineData(1536, 2048, 0.0556f, 0f, 0.8889f, 1f)]
    [InlineData(1080, 2340, 0f, 0.1538f, 1f, 0.6923f)]
    public void CameraRectFitsTheScreenAndTapsStillLand(int width, int height, float x, float y, float w, float h)
    {
        Start(width: width, height: height);

        Rect rect = Camera.main.rect;
        // Compared to three decimal places, which matches the rounded values in the data.
        Assert.Equal(x, rect.x, 3);
        Assert.Equal(y, rect.y, 3);
        Assert.Equal(w, rect.width, 3);
        Assert.Equal(h, rect.height, 3);
        // These taps check that screen input still lands on buttons inside the smaller viewport.
        Run("tap Opening_us", "tap RBtn_view_0");
        Assert.Equal("view_1", ActiveView);
    }

    [Theory]
    [InlineData(SystemLanguage.Japanese, "Opening_jp")]
    [InlineData(SystemLanguage.English, "Opening_us")]
    public void OpeningHidesOnATap(SystemLanguage language, string opening)
    {
        Start(language: language);

        // The opening object named for the language takes the tap, plays SE0 and is removed, while
        // the view stays at view_0.
        Assert.Contains("[Audio] play SE0", Run("tap " + opening));
        Assert.Null(GameObject.Find("Opening"));
        Assert.Equal("view_0", ActiveView);
    }

    [Fact]
    public void TheOpeningTakesTheTapsUntilItIsGone()
    {
        Start();

        // While the opening is still up, the right-turn tap only removes the opening and does not
        // turn the room.
        Run("tap RBtn_view_0");
        Assert.Null(GameObject.Find("Opening"));
        Assert.Equal("view_0", ActiveView);
    }

    [Fact]
    public void LeftAndRightTurnTheRoomAndZoomsGoBack()
    {
        Play();

        foreach (string view in new[] { "view_1", "view_2", "view_3", "view_0" })
        {
            // Substring(5) strips the "view_" prefix, so each pass taps the right button of the
            // current view, walking 0 to 1, 2, 3 and back to 0 with SE1 each time.
            Assert.Contains("[Audio] play SE1", Run("tap RBtn_view_" + ActiveView.Substring(5)));
            Assert.Equal(view, ActiveView);
        }
        // The left buttons walk the same ring the other way.
        Run("tap LBtn_view_0");
        Assert.Equal("view_3", ActiveView);
        Run("tap LBtn_view_3", "tap LBtn_view_2", "tap LBtn_view_1");
        Assert.Equal("view_0", ActiveView);

        // Zoom view 5 is reached from view_0 and returns there; zoom view 10 is reached from
        // view_3 and returns to view_3.
        Assert.Contains("[Audio] play SE5", Run("tap move_view_5"));
        Assert.Equal("view_5", ActiveView);
        Run("tap Return_view_5");
        Assert.Equal("view_0", ActiveView);
        Run("tap LBtn_view_0", "tap move_view_10", "tap Return_view_10");
        Assert.Equal("view_3", ActiveView);
    }

    [Fact]
    public void PickingUpItemsLightsTheLampsAndShowsTheItem()
    {
        Play();

        Run("tap RBtn_view_0", "tap RBtn_view_1");
        // The first pickup plays SE3, lights the item's lamp in view 3 and in zoom 6, and puts its
        // icon in the window at height 1.
        string got = Run("tap 02_base2_2_Item0Not");
        Assert.Contains("[Audio] play SE3", got);
        Assert.True(Shown("02_base2_2_Item0Not") && Shown("03_base3_2_Lamp0") && Shown("10_zoom6_2_Lamp0"));
        Assert.True(Shown("itemget0"));
        Assert.Equal(255f, Obj("ItemWindow").GetComponent<CanvasRenderer>().GetAlpha());
        Assert.Equal(1f, Obj("itemget0").transform.position.y);

        // After an empty tap, the same spot gives only SE0, so each item can be taken just once.
        Run(EmptySpot);
        string again = Run("tap 02_base2_2_Item0Not");
        Assert.Contains("[Audio] play SE0", again);
        Assert.DoesNotContain("SE3", again);

        Run("tap LBtn_view_2", "tap 01_base1_2_Item4Not");
        Assert.True(Shown("01_base1_2_Item4Not") && Shown("03_base3_2_Lamp4") && Shown("10_zoom6_2_Lamp4") && Shown("itemget4"));
        // Lamp 1 stays off, so only the lamps of picked items light up.
        Assert.False(Shown("03_base3_2_Lamp1"));
    }

    [Fact]
    public void ItemWindowSelectsEnlargesMovesTheHighlightAndCloses()
    {
        Play();
        GetItems4And0();
        // The slot position is saved to check that the icon goes back there after enlarging.
        float slot4 = Obj("itemget4").transform.position.x;

        // The first tap selects: the chosen icon is fully opaque while the other one drops to
        // 0.37.
        Assert.Contains("[Audio] play SE2", Run("tap itemget4"));
        Assert.Equal(1f, Obj("itemget4").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0.37f, Obj("itemget0").GetComponent<SpriteRenderer>().color.a);

        // A second tap on the selected icon enlarges it: the window shows and the icon moves to x
        // 0 with sorting order 18.
        Run("tap itemget4");
        Assert.Equal(255f, Obj("ItemWindow").GetComponent<CanvasRenderer>().GetAlpha());
        Assert.Equal(18, Obj("itemget4").GetComponent<Renderer>().sortingOrder);
        Assert.Equal(0f, Obj("itemget4").transform.position.x);

        // Tapping another icon while one is enlarged must leave both at full alpha, and tapping
        // the enlarged one again keeps the window open.
        Run("tap itemget0");
        Assert.Equal(1f, Obj("itemget0").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Obj("itemget4").GetComponent<SpriteRenderer>().color.a);

        Run("tap itemget4");
        Assert.Equal(255f, Obj("ItemWindow").GetComponent<CanvasRenderer>().GetAlpha());

        // An empty tap closes the window, returns the icon to its slot at sorting order 40, and
        // leaves the view at view_2.
        Run(EmptySpot);
        Assert.Equal(0f, Obj("ItemWindow").GetComponent<CanvasRenderer>().GetAlpha());
        Assert.Equal(slot4, Obj("itemget4").transform.position.x);
        Assert.Equal(40, Obj("itemget4").GetComponent<Renderer>().sortingOrder);
        Assert.Equal("view_2", ActiveView);
    }
}
