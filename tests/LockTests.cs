// The three box locks, the door and the ending.
using UnityEngine;
using Xunit;

public class LockTests : GameTest
{
    /// <summary>
    /// A dial shows its number through a sprite named "digitN". A dial that has never turned keeps
    /// a sprite named after the object itself.
    /// </summary>
    private string Digit(string dial) { return Obj(dial).GetComponent<SpriteRenderer>().sprite.name; }

    [Fact]
    public void Box1DialsOpenTheBoxAndGiveItem1()
    {
        Play();
        Run("tap move_view_5");

        // Each turn plays SE6, and 13 turns leave the last dial on 3, past 9 once.
        Assert.Equal(13, Count(Taps("05_Number_3", 13), "[Audio] play SE6"));
        Assert.Equal("digit3", Digit("05_Number_3"));
        // One more turn brings the last dial to 4. Dials 0 to 2 are set to 5, 2 and 4, one turn
        // short of the code 5-2-5-4.
        Taps("05_Number_3", 1); Taps("05_Number_0", 5); Taps("05_Number_1", 2); Taps("05_Number_2", 4);
        Assert.Equal("digit5", Digit("05_Number_0"));
        // The fifth turn of dial 2 completes the code. The box is still shut 0.5 seconds later,
        // but open by 0.8 seconds, along with both lamps and itemget1.
        Run("tap 05_Number_2", "wait 0.5");
        Assert.False(Shown("00_base0_2_Box1Open"));

        Run("wait 0.3");
        Assert.True(Shown("00_base0_2_Box1Open") && Shown("03_base3_2_Lamp1") && Shown("10_zoom6_2_Lamp1") && Shown("itemget1"));
        Assert.Equal(1f, Obj("itemget1").transform.position.y);
        Assert.Equal("view_0", ActiveView);

        // After the item pop-up is dismissed, the opened box refuses its view: it plays SE0 and
        // not SE5, and view_0 stays.
        string refused = Run(EmptySpot, "tap move_view_5");
        Assert.Contains("[Audio] play SE0", refused);
        Assert.DoesNotContain("SE5", refused);
        Assert.Equal("view_0", ActiveView);
    }

    [Fact]
    public void Box2DialsOpenTheBoxAndGiveItem2()
    {
        Play();
        Run("tap RBtn_view_0", "tap RBtn_view_1");

        OpenBox2();

        Assert.True(Shown("02_base2_2_Box2Open") && Shown("03_base3_2_Lamp2") && Shown("10_zoom6_2_Lamp2") && Shown("itemget2"));
        Assert.Equal("digit6", Digit("07_Number_3"));
        Assert.Equal("view_2", ActiveView);
        // Once Box2 is open, its zoom button no longer leaves view_2.
        Run("tap move_view_7");
        Assert.Equal("view_2", ActiveView);
    }

    [Fact]
    public void Box3ColoursOpenTheRefrigeratorAndGiveItem3()
    {
        Play();
        Run("tap move_view_4");

        Taps("04_T1", 4);
        // Four taps turn the zoomed marker yellow (1,1,0), and its twin 00_T1 in view 0 changes
        // with it.
        Assert.Equal(new Color(1, 1, 0, 1), Obj("04_T1").GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color(1, 1, 0, 1), Obj("00_T1").GetComponent<SpriteRenderer>().color);
        Taps("04_T0", 7); Taps("04_T2", 3); Taps("04_T3", 1);
        // Seven taps on T0 bring it round to white again.
        Assert.Equal(new Color(1, 1, 1, 1), Obj("00_T0").GetComponent<SpriteRenderer>().color);
        Run("wait 1", EmptySpot);

        Assert.True(Shown("00_base0_2_RefrigeratorOpen") && Shown("03_base3_2_RefrigeratorOpen") && Shown("03_base3_2_Lamp3") && Shown("itemget3"));
        Assert.Equal("view_0", ActiveView);
        Assert.Contains("[Audio] play SE0", Run("tap move_view_4"));
        Assert.Equal("view_0", ActiveView);
    }

    [Fact]
    public void DoorDialTurnsOnlyWithItsItem()
    {
        Play();
        Run("tap LBtn_view_0", "tap move_view_10");

        // Without the door's item, a tap plays SE0 instead of SE6, and the dial keeps its starting
        // sprite.
        string refused = Run("tap 10_Number_0");
        Assert.Contains("[Audio] play SE0", refused);
        Assert.DoesNotContain("SE6", refused);
        Assert.Equal("10_Number_0", Digit("10_Number_0"));
    }

    [Fact]
    public void DoorOpensWithAllItemsAndLeadsToTheEnding()
    {
        Play();
        // Each helper starts in the view where the one before it ended. The two left taps bring
        // view 2 back to view 0 for Box1 and Box3.
        GetItems4And0();
        OpenBox2();
        Run("tap LBtn_view_2", "tap LBtn_view_1");
        OpenBox1();
        OpenBox3();
        Run("tap LBtn_view_0", "tap move_view_10");

        // On the door dial 13 turns land on 5, not on 3 as on Box1.
        Taps("10_Number_0", 13);
        Assert.Equal("digit5", Digit("10_Number_0"));
        foreach (int dial in new[] { 1, 2, 3 }) Taps("10_Number_" + dial, 5);
        string opened = Taps("10_Number_4", 5);
        Assert.Contains("[Audio] play SE24", opened);

        // About 1.4 seconds after the last turn, view_3 opens with 03_base3_3 shown. The next 6
        // seconds play the ending and load the Ending scene once.
        Run("wait 1.4");
        Assert.True(Shown("03_base3_3"));
        Assert.Equal("view_3", ActiveView);
        string ending = Run("wait 6");
        Assert.True(Options.EndingFlag1);
        Assert.Contains("[Animator] FadeImage play state", ending);
        Assert.Contains("[Animator] UI trigger fade", ending);
        Assert.Contains("[Audio] play BGM2", ending);
        Assert.Equal(1, Count(ending, "[Scene] Ending loaded"));
        Assert.Contains("Prog_Gimmic_DoorOpen1_Flag=1", ending);
    }
}
