// Pausing, saving and loading the volumes, hints, the title, more apps,
// Advertisement1 and quitting.
using System.IO;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    [Fact]
    public void OptionsIconAndCancelPauseAndCancelResumes()
    {
        Play();

        // The options icon counts one AnGameMain_Options, sets the UI wait flag and stops scaled
        // time.
        Assert.Contains("[Analytics] GameMain AnGameMain_Options=1", Run("tap icon_options"));
        Assert.True(Options.InputWait_UI_Flag);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("PausePanel"));
        Assert.NotNull(GameObject.Find("OptionsTint"));
        // Taps on the view arrows do nothing while paused, so view_0 stays.
        Run("tap RBtn_view_0");
        Assert.Equal("view_0", ActiveView);

        // Cancel resumes time, removes PausePanel and clears the flag.
        Run("key Cancel");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("PausePanel"));
        Assert.False(Options.InputWait_UI_Flag);
        // A second Cancel with nothing open still leaves OptionsTint in place.
        Run("key Cancel");
        Assert.NotNull(GameObject.Find("OptionsTint"));

        // With inMainMenu set, Cancel stops time again.
        Options.inMainMenu = true;
        Run("key Cancel");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void SavedVolumesComeBackInALoadedGame()
    {
        Play();
        // The volumes are set straight on SoundManager. OptionsSave then plays SE4 at the new SE
        // volume, sets ReviewAskFlag and resumes.
        SoundManager.Instance.volume.BGM = 0.4f;
        SoundManager.Instance.volume.SE = 0.6f;

        Run("tap icon_options");
        Assert.Contains("[Audio] play SE4 at volume 0.6", Run("click Pause.OptionsSave"));
        Assert.True(Options.ReviewAskFlag);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("PausePanel"));

        // Loading reads the prefs file that GameTest points at this test's own temporary file. The
        // title music then starts 1.6 seconds in at the saved 0.4.
        Start(loadGame: true);
        Assert.Equal(0.6f, SoundManager.Instance.volume.SE);
        Assert.Contains("[Audio] play BGM1 at volume 0.4", Run("wait 1.6"));
    }

    [Fact]
    public void LoadedGameWithNothingSavedKeepsTheVolumes()
    {
        Start(loadGame: true);

        // With no save, no prefs file is written and the music plays at volume 1.
        Assert.False(File.Exists(PlayerPrefs.path));
        Assert.Contains("[Audio] play BGM1 at volume 1", Run("wait 1.6"));
    }

    [Fact]
    public void HintsShowTheirTextAndOnlyTheFirstSubmittedShowsAnAd()
    {
        Play();

        Assert.Contains("[Dialog] Hint01: しゃもじ以外はイラストに注目してみよう。 [Close]", Run("click Pause.Hint01"));
        // Closing the first hint shows one ad and counts AnHint_Ad once.
        Assert.Equal(1, Count(Run("click DialogManager.Close"), Ad));
        Assert.Equal(1, Counters.AnHint_Ad);

        string[] texts = { "テーブルの下を注目。黒線を消すと……？", "Ｚ＝奥行き。Ｔに近い色付きのものは？", "各アイテムには数字が隠れている。注目してみよう。" };
        for (int i = 0; i < 3; i++)
        {
            Assert.Contains("[Dialog] Hint0" + (i + 2) + ": " + texts[i], Run("click Pause.Hint0" + (i + 2)));
            // Closing the later three hints shows no ad, so the count stays at 1.
            Assert.DoesNotContain(Ad, Run("click DialogManager.Close"));
        }
        Assert.Equal(1, Counters.AnHint_Ad);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 1)]
    [InlineData(RuntimePlatform.IPhonePlayer, 1)]
    [InlineData(RuntimePlatform.WindowsPlayer, 0)]
    public void TitleBackClosesThePauseAndLoadsTheTitle(RuntimePlatform platform, int ads)
    {
        Play(platform);
        Run("wait 2", "tap icon_options");
        GameObject panel = GameObject.Find("PausePanel");

        // Phones show an ad and count AnTitle_BackAd, and Windows shows neither. The pause panel
        // is deactivated, time resumes, and the Title load at the end of the frame leaves no UI
        // object.
        string back = Run("click ReturnTitle.TitleBack");
        Assert.Equal(ads, Count(back, Ad));
        Assert.Equal(ads, Count(back, "[Analytics] Title AnTitle_BackAd=1"));
        Assert.False(panel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("UI"));
        Assert.Contains("[Scene] Title loaded", back);
        Assert.Contains("[Audio] stop BGM1", back);
        Assert.Equal("Title", Application.loadedLevelName);
    }

    [Fact]
    public void MoreAppsShowsAnAdOnlyBeforeTheWaitTime()
    {
        Play(RuntimePlatform.Android);

        // Before the wait time, MoreApps plays SE0 and shows one ad.
        string early = Run("click Pause.OptionsMoreApps");
        Assert.Contains("[Audio] play SE0", early);
        Assert.Equal(1, Count(early, Ad));
        Assert.Equal(1, Counters.AnOptions_UnityAds_InitAd);

        Run("wait 300");
        // After 300 seconds there is no ad and AnOptions_UnityAds counts instead.
        // AnOptions_UnityAds_InitAd counts both clicks, so it reaches 2.
        Assert.DoesNotContain(Ad, Run("click Pause.OptionsMoreApps"));
        Assert.Equal(1, Counters.AnOptions_UnityAds);
        Assert.Equal(2, Counters.AnOptions_UnityAds_InitAd);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, SystemLanguage.English, "https://apps.example/android/advertisement1")]
    [InlineData(RuntimePlatform.IPhonePlayer, SystemLanguage.Japanese, "https://apps.example/ios/jp/advertisement1")]
    [InlineData(RuntimePlatform.IPhonePlayer, SystemLanguage.English, "https://apps.example/ios/us/advertisement1")]
    public void Advertisement1OpensTheLinkOfThePlatformAndLanguage(RuntimePlatform platform, SystemLanguage language, string url)
    {
        // The link depends on the platform and, on iPhone, on the language. Exactly one OpenURL is
        // printed.
        Start(platform, language);

        string opened = Run("click Pause.OptionsAdvertisement1");
        Assert.Contains("[OpenURL] " + url, opened);
        Assert.Equal(1, Count(opened, "[OpenURL]"));
        Assert.Equal(1, Counters.AnOptions_Advertisement1);
    }

    [Fact]
    public void QuitEndsTheGameWithTheProgressSnapshot()
    {
        Play();

        // Quit takes effect at the end of the frame and sends the same nine Prog_ events as the
        // end of a scene.
        string quit = Run("click QuitApplication.Quit");
        Assert.True(PlayerLoop.hasQuit);
        Assert.Contains("[Application] quit", quit);
        Assert.Equal(9, Count(quit, "[Analytics] GameMain Prog_"));
    }
}
