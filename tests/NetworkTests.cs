/*
 * Calls RequestManager against the local server and checks names, gold, rank list and rank. It
 * also checks the default each call gives when the token is refused, and the calls of a second
 * loaded copy when nothing listens at GAME_SERVER.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Loader;
using QuataBex.NetWork;
using ToastPlugin;
using Xunit;

public class NetworkTests
{
    private readonly RequestManager requests = RequestManager.Instance;

    [Fact]
    public void AnAccountIsNamedScoredRankedAndGivenGold()
    {
        string best = Game.LoggedIn();
        // The first account scores 90 and is named best, so the second account's rank can be
        // compared with it.
        Assert.True(requests.UpdateRankList("90"));
        Assert.True(requests.UpdateUserName("best"));
        string account = Game.LoggedIn();
        Assert.True(requests.UpdateUserName("小明"));
        Assert.True(requests.UpdateRankList("80"));
        // A later lower score does not replace the higher one: the row for 小明 still reads 80
        // below.
        Assert.True(requests.UpdateRankList("10"));
        requests.UpdateGoldNumber(5);
        // The gold changes add up: 5 then -2 leaves 3.
        requests.UpdateGoldNumber(-2);

        Assert.Equal("小明", requests.GetUsername());
        Assert.Equal(3, requests.GetGoldNumber());
        var rankList = requests.GetRankList();
        Assert.Equal(rankList.OrderByDescending(u => int.Parse(u.Score)).Select(u => u.Score), rankList.Select(u => u.Score));
        // Rank is the 1-based position in the score-sorted list, and GetRankNum must agree.
        int rank = rankList.FindIndex(u => u.UserName == "小明") + 1;
        Assert.Equal("80", rankList[rank - 1].Score);
        Assert.True(rank > rankList.FindIndex(u => u.UserName == "best") + 1);
        Assert.Equal(rank, requests.GetRankNum());
        Assert.True(requests.UpdateUserName("a+b&c=d%"));
        Assert.Equal("a+b&c=d%", requests.GetUsername());
    }

    [Fact]
    public void RefusalsShowAToastAndGiveTheirDefaults()
    {
        Game.NewStart();
        // A token the server does not know sends each call below down its refusal path: false, the
        // fallback name, int.MinValue or an empty list.
        Singleton<RuntimeData>.Instance.LoginData = new LoginData { Token = "unknown" };

        string log = Game.Log(() =>
        {
            Assert.False(requests.AutoLogin());
            Assert.Equal("神秘用户", requests.GetUsername());
            Assert.Equal(int.MinValue, requests.GetGoldNumber());
            Assert.False(requests.UpdateRankList("5"));
            Assert.False(requests.UpdateGoldNumber(1));
            Assert.Empty(requests.GetRankList());
        });

        Assert.Contains("[ErrorOnCheckJWT]\tCode=401\tMsg=invalid token", log);
        Assert.Contains("[ErrorOnGetUsername]", log);
        Assert.Contains("[GetGoldNumberRequest]", log);
        Assert.Contains("[ErrorOnGetRankList]", log);
        Assert.Contains("[ErrorOnUpdateGoldNumber]", log);
    }

    [Fact]
    public void AnUnreachableServerGivesARefusalNotACrash()
    {
        Game.LoggedIn();
        // A listener stopped right after taking a free port leaves an address that nobody answers.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string server = Environment.GetEnvironmentVariable("GAME_SERVER");
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/");
        probe.Stop();
        try
        {
            // A new start of a second copy of the scripts, which reads GAME_SERVER anew.
            Type manager = new AssemblyLoadContext("offline").LoadFromAssemblyPath(typeof(RequestManager).Assembly.Location).GetType(typeof(RequestManager).FullName);
            // The copy's types differ from the ones this file compiles against, so Instance is
            // read through reflection and used through dynamic.
            dynamic offline = manager.BaseType.GetProperty("Instance").GetValue(null);
            offline.Init();
            string log = Game.Log(() =>
            {
                Assert.False(offline.Login("ab12", "abc123"));
                Assert.Equal("神秘用户", offline.GetUsername());
            });
            Assert.Contains("[ErrorOnLogin]\tCode=UnknownError", log);
            Assert.Contains("[ErrorOnGetUsername]\tCode=UnknownError", log);
        }
        finally
        {
            // Restoring GAME_SERVER lets later fresh loads reach the running server.
            Environment.SetEnvironmentVariable("GAME_SERVER", server);
        }
    }

    [Fact]
    public void ToastCallsTheAndroidPlugin()
    {
        string log = Game.Log(() => ToastHelper.ShowToast("你好", true));

        Assert.Contains("AndroidJavaClass missing.toastplugin.ToastHelper.showToast(你好, , True)", log);
    }
}
