// The server data and the new-release dialog. The game server stand-in must be running, with
// WWW_HOST_MAP pointing the game's server name at it (.ci/run does both).
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class ServerTests : GameTest
{
    public ServerTests()
    {
        // Fails every test at once with a setup hint when the server name has no mapping, rather
        // than on a missing dialog later.
        Assert.True(WWW.hostMap.ContainsKey("game-server.example"), "start stubs/GameServer and set WWW_HOST_MAP as .ci/run does");
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, SystemLanguage.Japanese, "新作のお知らせ: 新しい脱出ゲームが出ました。ストアで見てみますか？ [見る] [あとで]", "Yes", "https://apps.example/android/escaperoom2")]
    [InlineData(RuntimePlatform.IPhonePlayer, SystemLanguage.English, "New release: A new escape game is out. See it in the store? [See it] [Later]", "Yes", "https://apps.example/ios/escaperoom2")]
    [InlineData(RuntimePlatform.Android, SystemLanguage.Korean, "신작 안내: 새 탈출 게임이 나왔습니다. 스토어에서 보시겠습니까? [보기] [나중에]", "No", null)]
    public void NewReleaseDialogShowsInTheSystemLanguageAndYesOpensTheStore(RuntimePlatform platform, SystemLanguage language, string dialog, string button, string url)
    {
        Start(platform, language);

        // The dialog must be absent at 6.4 seconds and present by 6.6, which pins its appearance
        // to that 0.2-second window.
        Assert.DoesNotContain("[Dialog]", Run("wait 6.4"));
        Assert.Contains("[Dialog] " + dialog, Run("wait 0.2"));
        string pressed = Run("click DialogManager." + button);
        // A row with a null url, such as the Korean one pressing No, requires that no URL opens at
        // all.
        if (url == null) Assert.DoesNotContain("[OpenURL]", pressed);
        else Assert.Contains("[OpenURL] " + url, pressed);
    }

    [Fact]
    public void NoDialogWhenTheServersBundleIsThisGame()
    {
        // The title starts first so the server data can be read before play begins; the flag "OK"
        // shows that the data arrived.
        host.StartTitle(RuntimePlatform.Android, SystemLanguage.English, 640, 960, false);
        Pause.GetServerData data = host.UI.GetComponent<Pause>().GetServerDatas;
        Assert.Equal("OK", data.GetData_Flag);
        // Setting the bundle id to the advertised release before StartGame makes the game count as
        // that release, so seven seconds pass with no dialog.
        Options.BundleID = data.SetDiaL_NewReleaseBundle;
        host.StartGame();

        Assert.DoesNotContain("[Dialog]", Run("wait 7"));
    }

    // No server answers, or it answers JSON null: the data stays empty and the game plays on.
    [Theory]
    [InlineData(null)]
    [InlineData("null")]
    public void WithoutServerDataNoDialogShowsAndTheGamePlaysOn(string answer)
    {
        string server = WWW.hostMap["game-server.example"];
        HttpListener listener = new HttpListener();
        // A null answer sends the request to port 1 on the loopback address; any other answer gets
        // a listener that replies once with that body.
        WWW.hostMap["game-server.example"] = answer == null ? "http://127.0.0.1:1" : Answer(listener, answer);
        try
        {
            Start(RuntimePlatform.Android);

            // A null flag shows the data stayed empty, and the taps after it show that input still
            // reaches the room.
            Assert.Null(host.UI.GetComponent<Pause>().GetServerDatas.GetData_Flag);
            Assert.DoesNotContain("[Dialog]", Run("wait 7"));
            Run("tap Opening_us", "tap RBtn_view_0");
            Assert.Equal("view_1", ActiveView);
        }
        finally
        {
            // Restores the saved mapping even when an assertion fails, because the host map is
            // shared with the tests that follow.
            listener.Close();
            WWW.hostMap["game-server.example"] = server;
        }
    }

    // Answers the game's one request with the body, on a free port of this machine.
    private static string Answer(HttpListener listener, string body)
    {
        // Port 0 makes the system pick a free port, and the probe is stopped so that the
        // HttpListener can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(url);
        listener.Start();
        // BeginGetContext is called once, so only the first request gets the UTF-8 body.
        listener.BeginGetContext(result =>
        {
            HttpListenerResponse response = listener.EndGetContext(result).Response;
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }, null);
        return url;
    }
}
