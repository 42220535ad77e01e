/*
 * Drives the GameObject from Scenes.Game by sending it Update messages. It checks the round's card
 * and foods, the main UI's texts, score, pause and borders, the Home upload and the health bar.
 * Game.Log captures console output so that sounds and scene loads can be counted as lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    [Fact]
    public void ARoundPlacesTheCardBothFoodsAndSpeaksOnce()
    {
        GameObject game = null;
        // Scene creation is inside the logged action too, so a sound played at start counts toward
        // the single PlayClipAtPoint line checked below.
        string log = Game.Log(() =>
        {
            game = Scenes.Game();
            for (int frame = 0; frame < 3; frame++)
                game.SendMessage("Update");
        });
        massage round = game.GetComponent<massage>();
        FoodMaker foodMaker = game.GetComponent<FoodMaker>();

        Assert.Same(round.massageSprites[round.indexs], round.massages.GetComponent<Image>().sprite);
        Vector3 text = MainUIController.Instance.msgText.transform.localPosition;
        // The card sits 160 units right of msgText at the same height, with z at zero.
        Assert.Equal(new Vector3(text.x + 160, text.y, 0), round.massages.transform.localPosition);
        Assert.Equal(round.indexs, foodMaker.j);
        Transform[] foods = GameObject.Find("FoodHolder").transform.Cast<Transform>().ToArray();
        Assert.Equal(2, foods.Length);
        Vector3 spot = foods[0].localPosition;
        // The first food must lie outside both corners: x ≤ -450 with y ≤ -130, and x ≥ 700 with y
        // ≤ -230.
        Assert.False(spot.x <= -450 && spot.y <= -130 || spot.x >= 700 && spot.y <= -230);
        Assert.True(foodMaker.y_food_count >= 1);
        Sprite food = foods[1].GetComponent<Image>().sprite;
        Assert.Contains(food, foodMaker.foodSprites);
        // The second food uses a sprite from foodSprites, but not the one at the round's index.
        Assert.NotSame(foodMaker.foodSprites[round.indexs], food);
        Vector3 grid = foods[1].localPosition;
        // Traced: x must be a multiple of 30 in [-420, 630) and y one in [-330, 330), so (600,
        // -330) passes and (630, 0) fails.
        Assert.True(grid.x % 30 == 0 && grid.x >= -14 * 30 && grid.x < 21 * 30 && grid.y % 30 == 0 && grid.y >= -11 * 30 && grid.y < 11 * 30);
        Assert.Single(log.Split('\n'), line => line.StartsWith("PlayClipAtPoint"));
    }

    [Fact]
    public void MainScreenNamesTheCardCountsScoreAndPauses()
    {
        GameObject game = Scenes.Game();
        MainUIController ui = MainUIController.Instance;

        // indexs 10 and 17 give the same msgText while 12 gives another, so several indexs values
        // can name one card.
        game.GetComponent<massage>().indexs = 10;
        game.SendMessage("Update");
        Assert.Equal("蓝色圆形 Blue Circular", ui.msgText.text + " " + ui.msg2Text.text);
        game.GetComponent<massage>().indexs = 17;
        game.SendMessage("Update");
        Assert.Equal("蓝色圆形", ui.msgText.text);
        game.GetComponent<massage>().indexs = 12;
        game.SendMessage("Update");
        Assert.Equal("蓝色三角形 Blue Triangle", ui.msgText.text + " " + ui.msg2Text.text);

        ui.UpdateUI();
        // Two calls on a fresh scene give score 10 and length 2, and the Home test relies on one
        // call giving 5.
        ui.UpdateUI();
        Assert.Equal("得分:10 长度:2", ui.scoreText.text + " " + ui.lengthText.text);

        ui.Pause();
        Assert.Equal(0, Time.timeScale);
        ui.Pause();
        Assert.Equal(1, Time.timeScale);
        Assert.True(ui.hasBorder);
        Assert.All(ui.bgImage.transform.Cast<Transform>(), border => Assert.True(border.GetComponent<Image>().enabled));
    }

    [Fact]
    public void AStoredBorderOfZeroHidesTheBorders()
    {
        // The key is deleted once the scene has read it, because PlayerPrefs outlive NewStart and
        // later scenes would also start without borders.
        PlayerPrefs.SetInt("border", 0);
        MainUIController ui = Scenes.Game().GetComponent<MainUIController>();
        PlayerPrefs.DeleteKey("border");

        Assert.False(ui.hasBorder);
        Assert.All(ui.bgImage.transform.Cast<Transform>(), border => Assert.False(border.GetComponent<Image>().enabled));
    }

    [Fact]
    public void HomeLoadsScene1AndUploadsOnlyAPositiveScore()
    {
        Game.LoggedIn();
        QuataBex.NetWork.RequestManager.Instance.UpdateUserName("home");
        MainUIController ui = Scenes.Game().GetComponent<MainUIController>();

        // Home before any UpdateUI still loads scene 1 but uploads nothing, so no row named home
        // exists yet.
        Assert.Contains("LoadScene 1", Game.Log(ui.Home));
        Assert.DoesNotContain(QuataBex.NetWork.RequestManager.Instance.GetRankList(), u => u.UserName == "home");
        ui.UpdateUI();
        ui.Home();
        Assert.Contains(QuataBex.NetWork.RequestManager.Instance.GetRankList(), u => u.UserName == "home" && u.Score == "5");
    }

    [Fact]
    public void HealthBarShowsHealthAndHidesTheSegmentsAbove()
    {
        GameObject game = Scenes.Game();
        HealthBar bar = game.GetComponent<HealthBar>();
        // health_Current is static, so the test writes it directly and lets one Update redraw the
        // text and segments.
        Assert.Equal(5, HealthBar.health_Current);

        HealthBar.health_Current = 3;
        game.SendMessage("Update");

        Assert.Equal("3 / 5", bar.healthText.text);
        Image[] segments = { bar.healthBar1, bar.healthBar2, bar.healthBar3, bar.healthBar4, bar.healthBar5 };
        Assert.Equal(new[] { true, true, true, false, false }, segments.Select(s => s.gameObject.activeInHierarchy));
    }
}
