/*
 * Drives the login, game, colour viewer, leaderboard and share screens in that fixed order and
 * prints labelled values through Show. Scenes builds each screen and sends it Start. Main sends
 * Update itself with SendMessage, because nothing here runs frames. Login and registration come
 * first, ahead of the calls that read the name and rank through RequestManager.Instance. Static
 * state such as HealthBar.health_Current and Time.timeScale carries from one step to the next.
 */
using System;
using System.Linq;
using QuataBex.NetWork;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays each screen as a player would, against the game server named by GAME_SERVER, and prints
/// what the screen shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The name comes from the time of day: 14:05:09 gives "player140509". Runs in different
        // seconds get different names, but the same second on another day repeats one.
        string account = "player" + DateTime.Now.ToString("HHmmss");

        Console.WriteLine("== Login screen");
        UIControlScript login = Scenes.Login();
        // Prints the names of the panels that are active in the hierarchy, joined by ", ". It
        // prints an empty value when none is active.
        Show("panels shown", string.Join(", ", new[] { login.Panel_Login, login.Panel_Register, login.Panel_ErrorHint }.Where(p => p.activeInHierarchy).Select(p => p.name)));
        RequestTest requestTest = login.GetComponent<RequestTest>();
        requestTest.RegisterTest();
        requestTest.LoginTest();
        requestTest.UpdateUserNameTest();
        requestTest.UpdateRankListTest("30");
        Show("test buttons: auto login", RequestManager.Instance.AutoLogin());
        login.Login_BtnReginster();
        // The same account is tried twice, first with a letters-only password and then with
        // letters and digits. The hint text is printed after each press.
        Register(login, account, "abcdef");
        Register(login, account, "abc123");
        // The hint panel is closed before the login fields are filled, as a player would dismiss
        // it.
        login.Error_BtnClose();
        login.Login_InputUser.text = account;
        login.Login_InputPwd.text = "abc123";
        // Logs in with the second password tried above, "abc123".
        login.Login_BtnLogin();
        Show("name after login", RequestManager.Instance.GetUsername());

        Console.WriteLine("== Main game");
        GameObject game = Scenes.Game();
        massage round = game.GetComponent<massage>();
        // Each SendMessage("Update") runs Update on every script of GameManager once, so three
        // calls stand for three frames.
        for (int frame = 0; frame < 3; frame++)
            game.SendMessage("Update");
        MainUIController ui = MainUIController.Instance;
        Show("card", round.indexs + " " + ui.msgText.text + " / " + ui.msg2Text.text + " at " + round.massages.transform.localPosition);
        foreach (Transform food in GameObject.Find("FoodHolder").transform)
            Show("food", food.GetComponent<Image>().sprite.name + " at " + food.localPosition);
        ui.UpdateUI();
        ui.UpdateUI();
        Show("score", ui.scoreText.text + ", " + ui.lengthText.text);
        // Pause is pressed twice, and Time.timeScale is printed after each press.
        ui.Pause();
        Show("paused: time scale", Time.timeScale);
        ui.Pause();
        Show("resumed: time scale", Time.timeScale);
        // health_Current is static and is set through the type, so the Update sent next reads the
        // new value.
        HealthBar.health_Current = 3;
        game.SendMessage("Update");
        HealthBar healthBar = game.GetComponent<HealthBar>();
        Show("health", healthBar.healthText.text + ", segment 4 shown: " + healthBar.healthBar4.gameObject.activeInHierarchy);
        ui.Home();

        Console.WriteLine("== Colour viewer");
        New viewer = Scenes.ColourViewer();
        viewer.gameObject.SendMessage("Update");
        Show("colour", viewer.test + " " + viewer.Colorch.text + " / " + viewer.ColorEng.text + " at " + viewer.color.transform.localPosition);
        viewer.chanage();
        viewer.gameObject.SendMessage("Update");
        Show("forward", viewer.test + " " + viewer.Colorch.text);
        viewer.Bechanage();
        viewer.Bechanage();
        viewer.gameObject.SendMessage("Update");
        Show("back past 0", viewer.test + " " + viewer.Colorch.text);
        viewer.Audios();
        viewer.Homew();

        Console.WriteLine("== Leaderboard");
        RankListPanel panel = Scenes.Leaderboard();
        // Enumerating a Transform visits its direct children, here the rows placed under
        // rankParent.
        foreach (Transform row in panel.rankParent)
        {
            RankItem item = row.GetComponent<RankItem>();
            Show("row", item.text_rank.text + " " + item.text_name.text + " " + item.text_score.text);
        }
        Show("my rank", RequestManager.Instance.GetRankNum());
        Show("camera aspect", Camera.main.aspect);
        Show("rank panel pivot", panel.rankParent.GetComponent<RectTransform>().pivot);

        Console.WriteLine("== Share screen");
        SDKManager share = Scenes.Share();
        foreach (Button button in new[] { share.smsBtn, share.weChatBtn, share.emailBtn, share.smsContentBtn })
        {
            // Invoke runs whatever listeners SDKManager's Start added to the button. infoText is
            // printed after each click.
            button.onClick.Invoke();
            Show(button.gameObject.name, share.infoText.text);
        }
    }

    private static void Register(UIControlScript login, string account, string password)
    {
        login.Register_InputUser.text = account;
        login.Register_InputPwd.text = password;
        login.Register_InputRPwd.text = password;
        login.Register_BtnRegister();
        // Newlines in the hint are replaced with spaces, so a multi-line hint prints on one line.
        Show("register " + account + " / " + password, login.Error_TextHint.text.Replace("\n", " "));
    }

    private static void Show(string label, object value)
    {
        // Prints "  label: value" using the value's ToString. A null value prints as nothing after
        // the colon.
        Console.WriteLine("  " + label + ": " + value);
    }
}
