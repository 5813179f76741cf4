// Ads and analytics on Android: back from the background, MovieAD, the idle ad and the progress snapshot.
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void BackgroundCountsAndOneReturnInThreeShowsAnAd()
    {
        // The fixed seed makes the random draws repeat from run to run. The test still only bounds
        // their number rather than naming it.
        Play(RuntimePlatform.Android);
        Random.InitState(7);

        string text = "";
        for (int i = 0; i < 12; i++)
        {
            Assert.Contains("[Analytics] GameMain AnGameMain_BackGo=" + (i + 1), Run("background"));
            text += Run("foreground");
        }
        // Each "Rand:1" in the foreground output marks a return that drew an ad. The printed ads
        // and AnGameMain_BackRetrunAd must both equal that count, while AnGameMain_BackRetrun
        // counts all twelve returns.
        int draws = Count(text, "Rand:1");
        Assert.InRange(draws, 1, 11);
        Assert.Equal(12, Counters.AnGameMain_BackRetrun);
        Assert.Equal(draws, Count(text, Ad));
        Assert.Equal(draws, Counters.AnGameMain_BackRetrunAd);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 1)]
    [InlineData(RuntimePlatform.LinuxPlayer, 0)]
    public void MovieAdShowsAnInterstitialOnPhones(RuntimePlatform platform, int ads)
    {
        Play(platform);

        // Only the Android case shows an interstitial. The other platform prints the timing line
        // instead, so the two counts always add up to one.
        string tapped = Run("tap MovieAD");
        Assert.Equal(ads, Count(tapped, Ad));
        Assert.Equal(ads, Counters.AnGameMain_MovieAD);
        Assert.Equal(1 - ads, Count(tapped, "インタースティシャル広告実行タイミング"));
    }

    [Fact]
    public void IdleAdComesAfterNinetySecondsWithoutATap()
    {
        // The opening is not dismissed yet, so even 100 seconds bring no idle ad.
        Start(RuntimePlatform.Android);
        Assert.DoesNotContain(Ad, Run("wait 100"));

        Run("tap Opening_us");
        // After the opening is dismissed, 89 seconds bring no ad and 91 do, which puts the idle
        // limit between them.
        Assert.DoesNotContain(Ad, Run("wait 89"));
        Assert.Contains(Ad, Run("wait 2"));
        Assert.Equal(1, Counters.AnAdmob_NotInput);

        // A tap 60 seconds in restarts the idle count, so 120 seconds in all bring no ad.
        Assert.DoesNotContain(Ad, Run("wait 60", "tap RBtn_view_0", "wait 60"));
        Run("tap icon_options");
        // While the options pause is open, 200 seconds bring no ad. After Cancel, the full 90
        // seconds have to pass again.
        Assert.DoesNotContain(Ad, Run("wait 200"));
        Run("key Cancel");
        Assert.DoesNotContain(Ad, Run("wait 89"));
        Assert.Contains(Ad, Run("wait 2"));
    }

    [Fact]
    public void SceneEndSendsOneEventAProgressFlag()
    {
        Play(RuntimePlatform.Android);
        Run("tap RBtn_view_0", "tap RBtn_view_1", "tap 02_base2_2_Item0Not");

        string ended = Run("click ReturnTitle.TitleBack");
        // The end of a scene sends nine Prog_ events, one for each flag, with 1 for the item taken
        // and 0 for the rest.
        Assert.Equal(9, Count(ended, "[Analytics] GameMain Prog_"));
        Assert.Contains("[Analytics] GameMain Prog_Item0_Flag=1", ended);
        Assert.Contains("[Analytics] GameMain Prog_Item4_Flag=0", ended);
        Assert.Contains("[Analytics] GameMain Prog_Gimmic_Box1Clear_Flag=0", ended);
    }
}
