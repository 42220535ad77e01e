using System.Linq;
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
        Assert.True(requests.UpdateRankList("90"));
        Assert.True(requests.UpdateUserName("best"));
        string account = Game.LoggedIn();
        Assert.True(requests.UpdateUserName("小明"));
        Assert.True(requests.UpdateRankList("80"));
        Assert.True(requests.UpdateRankList("10"));
        requests.UpdateGoldNumber(5);
        requests.UpdateGoldNumber(-2);

        Assert.Equal("小明", requests.GetUsername());
        Assert.Equal(3, requests.GetGoldNumber());
        var rankList = requests.GetRankList();
        Assert.Equal(rankList.OrderByDescending(u => int.Parse(u.Score)).Select(u => u.Score), rankList.Select(u => u.Score));
        int rank = rankList.FindIndex(u => u.UserName == "小明") + 1;
        Assert.Equal("80", rankList[rank - 1].Score);
        Assert.True(rank > rankList.FindIndex(u => u.UserName == "best") + 1);
        Assert.Equal(rank, requests.GetRankNum());
    }

    [Fact]
    public void RefusalsShowAToastAndGiveTheirDefaults()
    {
        Game.NewStart();
        Singleton<RuntimeData>.Instance.LoginData = new LoginData { Token = "unknown" };

        string log = Game.Log(() =>
        {
            Assert.False(requests.AutoLogin());
            Assert.Equal("神秘用户", requests.GetUsername());
            Assert.Equal(int.MinValue, requests.GetGoldNumber());
            Assert.False(requests.UpdateRankList("5"));
            Assert.Empty(requests.GetRankList());
        });

        Assert.Contains("[ErrorOnCheckJWT]\tCode=401\tMsg=invalid token", log);
        Assert.Contains("[ErrorOnGetUsername]", log);
        Assert.Contains("[GetGoldNumberRequest]", log);
        Assert.Contains("[ErrorOnGetRankList]", log);
    }

    [Fact]
    public void ToastCallsTheAndroidPlugin()
    {
        string log = Game.Log(() => ToastHelper.ShowToast("你好", true));

        Assert.Contains("AndroidJavaClass missing.toastplugin.ToastHelper.showToast(你好, , True)", log);
    }
}
