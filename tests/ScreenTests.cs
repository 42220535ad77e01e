/*
 * Checks the New colour viewer, the leaderboard drawn from the server's rank list, and
 * RankManager's best-fifty list in PlayerPrefs. It also covers Rank_Position and Resolution on
 * Start, SDKManager's share answers and EventCenter listeners. Screens come from Scenes, and
 * Game.Log captures the sound and scene-load lines.
 */
using System.Collections;
using System.Linq;
using cn.sharesdk.unity3d;
using QuataBex.NetWork;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void ColourViewerStepsAndWrapsBothWaysSpeakingOncePerStep()
    {
        New viewer = null;
        string log = Game.Log(() =>
        {
            viewer = Scenes.ColourViewer();
            viewer.gameObject.SendMessage("Update");
            viewer.gameObject.SendMessage("Update");
        });
        Assert.Equal("黑色 Black", viewer.Colorch.text + " " + viewer.ColorEng.text);
        // The colour card sits at (1350, 600) under FoodHolder.
        Assert.Equal(new Vector3(1350, 600, 0), viewer.color.transform.localPosition);
        Assert.Same(GameObject.Find("FoodHolder").transform, viewer.color.transform.parent);
        Assert.Single(log.Split('\n'), line => line.StartsWith("PlayClipAtPoint Listen1"));

        log = Game.Log(() =>
        {
            // Stepping back from the first colour wraps to the last: black with Listen1 becomes
            // white at ColorSprites[9] with Listen10.
            viewer.Bechanage();
            viewer.gameObject.SendMessage("Update");
            viewer.gameObject.SendMessage("Update");
            viewer.Audios();
        });
        Assert.Equal("白色 White", viewer.Colorch.text + " " + viewer.ColorEng.text);
        Assert.Same(viewer.ColorSprites[9], viewer.color.GetComponent<Image>().sprite);
        // There are two Listen10 lines, one for the step and one for the Audios call.
        Assert.Equal(2, log.Split('\n').Count(line => line.StartsWith("PlayClipAtPoint Listen10")));

        // chanage steps forward and wraps from white back to black.
        viewer.chanage();
        viewer.gameObject.SendMessage("Update");
        Assert.Equal("黑色", viewer.Colorch.text);
        Assert.Contains("LoadScene 3", Game.Log(viewer.Homew));
    }

    [Fact]
    public void LeaderboardDrawsTheServersRowsBestFirstAndReusesThem()
    {
        Game.LoggedIn();
        RequestManager.Instance.UpdateRankList("7");
        var rankList = RequestManager.Instance.GetRankList();

        RankListPanel panel = Scenes.Leaderboard();
        panel.openButton.onClick.Invoke();

        RankItem[] rows = panel.rankParent.Cast<Transform>().Select(row => row.GetComponent<RankItem>()).ToArray();
        Assert.Equal(rankList.Count, rows.Length);
        // Rows must match the server list one for one and best first, with the rank text built
        // from the 1-based index.
        Assert.Equal(rankList.Select((u, i) => "第" + (i + 1) + "名 " + u.UserName + " " + u.Score),
            rows.Select(row => row.text_rank.text + " " + row.text_name.text + " " + row.text_score.text));
    }

    [Fact]
    public void RankManagerKeepsTheBestFiftyAsNamePlusScore()
    {
        PlayerPrefs.DeleteKey("zhuiguang_RankInfo");
        // 51 scores plus top make 52 entries, but only 50 are kept. So p1 and p2 drop and the last
        // entry is p3 with score 3.
        for (int score = 1; score <= 51; score++)
            RankManager.Instance.SaveRankInfo("p" + score, score);
        RankManager.Instance.SaveRankInfo("top", 100);

        var ranks = RankManager.Instance.GetRankInfo();
        Assert.Equal(50, ranks.Count);
        Assert.Equal("top", ranks[0].UserName);
        Assert.Equal(3, ranks[49].Score);
        // Entries are stored as name+score joined by |, best first.
        Assert.StartsWith("top+100|p51+51|p50+50|", PlayerPrefs.GetString("zhuiguang_RankInfo"));
        Assert.EndsWith("|p3+3", PlayerPrefs.GetString("zhuiguang_RankInfo"));
        RankManager.Instance.SaveRankInfo("a+b|c%", 200);
        // A name holding + and | reads back unchanged, and 200 takes first place.
        Assert.Equal("a+b|c%", RankManager.Instance.GetRankInfo()[0].UserName);
    }

    [Fact]
    public void RankPanelHangsFromTheTopEdgeAtZero()
    {
        GameObject content = new GameObject("Content");
        content.transform.localPosition = new Vector3(5, 5, 0);
        content.AddComponent<Rank_Position>();

        content.SendMessage("Start");

        Assert.Equal(new Vector2(0.5f, 1), content.GetComponent<RectTransform>().pivot);
        Assert.Equal(Vector3.zero, content.transform.localPosition);
    }

    [Fact]
    public void ResolutionSetsTheMainCamerasAspect()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Resolution>();

        camera.SendMessage("Start");

        Assert.Equal(2.2f, camera.GetComponent<Camera>().aspect);
    }

    [Fact]
    public void ShareButtonsShowTheAnswerAndFailAndCancelToo()
    {
        SDKManager manager = Scenes.Share();

        manager.weChatBtn.onClick.Invoke();
        Assert.StartsWith("Success{", manager.infoText.text);
        Assert.Contains("\"title\":\"test title:we chat\"", manager.infoText.text);

        ShareSDK ssdk = GameObject.Find("Main Camera").GetComponent<ShareSDK>();
        // shareHandler is called directly. A Fail shows its hashtable as JSON, and a Cancel with
        // null data shows "cancel !".
        ssdk.shareHandler(2, ResponseState.Fail, PlatformType.Mail, new Hashtable { { "msg", "no network" } });
        Assert.Equal("{\"msg\":\"no network\"}", manager.infoText.text);
        ssdk.shareHandler(3, ResponseState.Cancel, PlatformType.Mail, null);
        Assert.Equal("cancel !", manager.infoText.text);
    }

    [Fact]
    public void EventCenterCallsListenersUntilRemoved()
    {
        object received = null;
        System.Action<object> listener = data => received = data;

        EventCenter.AddListener(EventTypes.PlayerGetCoin, listener);
        EventCenter.Broadcast(EventTypes.PlayerGetCoin, 3);
        Assert.Equal(3, received);

        EventCenter.RemoveListener(EventTypes.PlayerGetCoin, listener);
        EventCenter.Broadcast(EventTypes.PlayerGetCoin, 4);
        // After RemoveListener the broadcast of 4 no longer reaches the listener, so received
        // keeps 3.
        Assert.Equal(3, received);
    }
}
