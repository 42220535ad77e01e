/*
 * Drives the UIControlScript from Scenes.Login through its panels, registration and login, and
 * checks its texts and what RequestManager holds afterwards. Game.NewAccount supplies names the
 * server has not seen, and Game.NewStart clears the singletons while PlayerPrefs remain. Fill
 * writes the three register fields before each register press.
 */
using QuataBex.NetWork;
using Xunit;

public class LoginTests
{
    [Fact]
    public void StartRestoresTheSavedLoginAndShowsTheLoginPanelAlone()
    {
        Game.LoggedIn();
        // NewStart drops the singletons but keeps the saved login in PlayerPrefs. So AutoLogin
        // fails here and succeeds only after the login scene has started.
        Game.NewStart();
        Assert.False(RequestManager.Instance.AutoLogin());

        UIControlScript ui = Scenes.Login();

        Assert.True(ui.Panel_Login.activeInHierarchy);
        Assert.False(ui.Panel_Register.activeInHierarchy);
        Assert.False(ui.Panel_ErrorHint.activeInHierarchy);
        Assert.True(RequestManager.Instance.AutoLogin());
    }

    [Fact]
    public void RegisterCreatesTheAccountNamedUnnamedHeroAndRefusesItTwice()
    {
        // No account is logged in after NewStart, so the username read after registering belongs
        // to the new account.
        Game.NewStart();
        UIControlScript ui = Scenes.Login();
        string account = Game.NewAccount();
        ui.Login_BtnReginster();
        Fill(ui, account, "abc123", "abc123");

        ui.Register_BtnRegister();

        Assert.Equal("注册成功", ui.Error_TextHint.text);
        Assert.True(ui.Panel_Login.activeInHierarchy && ui.Panel_ErrorHint.activeInHierarchy);
        Assert.False(ui.Panel_Register.activeInHierarchy);
        Assert.Equal("", ui.Register_InputUser.text);
        Assert.Equal("无名英雄", RequestManager.Instance.GetUsername());
        // The same account registered twice is refused and logged under ErrorOnRegister.
        Fill(ui, account, "abc123", "abc123");
        Assert.Contains("[ErrorOnRegister]", Game.Log(ui.Register_BtnRegister));
    }

    /// <summary>
    /// The rows trace the checks: "ab" is refused and "ab12" accepted as an account, "abcdef"
    /// refused and "abc123" accepted as a password. The account is checked first, because row three
    /// fails both and shows the account message. The user field keeps its text only when the
    /// account alone is wrong.
    /// </summary>
    [Theory]
    [InlineData("ab", "abc123", "abc123", "账号格式不符合规范\n需要2~12位包含数字及字母的账号", "ab")]
    [InlineData("ab12", "abcdef", "abcdef", "密码格式不符合规范\n需要6~16位包含数字及字母的密码", "")]
    [InlineData("ab", "abcdef", "abcdef", "账号格式不符合规范\n需要2~12位包含数字及字母的账号", "")]
    [InlineData("ab12", "abc123", "abc124", "两次密码不一致，请重新确认", "")]
    public void RegisterShowsEachWrongInputsMessage(string user, string pwd, string rpwd, string message, string userLeft)
    {
        UIControlScript ui = Scenes.Login();
        Fill(ui, user, pwd, rpwd);

        ui.Register_BtnRegister();

        Assert.Equal(message, ui.Error_TextHint.text);
        Assert.True(ui.Panel_ErrorHint.activeInHierarchy);
        Assert.Equal(userLeft, ui.Register_InputUser.text);
    }

    [Fact]
    public void LoginNamesAnEmptyNameAndLoadsScene1AndARefusalStays()
    {
        string account = Game.LoggedIn();
        UIControlScript ui = Scenes.Login();
        ui.Login_InputUser.text = account;
        ui.Login_InputPwd.text = "abc123";

        Assert.Contains("LoadScene 1", Game.Log(ui.Login_BtnLogin));
        // Login leaves a different username from the one set by registering.
        Assert.Equal("无名", RequestManager.Instance.GetUsername());
        Assert.Equal("", ui.Login_InputUser.text + ui.Login_InputPwd.text);

        ui.Login_InputUser.text = account;
        ui.Login_InputPwd.text = "abc124";
        string log = Game.Log(ui.Login_BtnLogin);
        // A wrong password gets code 401 and loads no scene, yet it clears both fields just as a
        // success does.
        Assert.Contains("[ErrorOnLogin]\tCode=401", log);
        Assert.DoesNotContain("LoadScene", log);
        Assert.Equal("", ui.Login_InputUser.text + ui.Login_InputPwd.text);
    }

    [Fact]
    public void ButtonsSwitchPanelsCloseTheErrorAndGoToScene1()
    {
        UIControlScript ui = Scenes.Login();

        ui.Login_BtnReginster();
        Assert.True(ui.Panel_Register.activeInHierarchy);
        Assert.False(ui.Panel_Login.activeInHierarchy);
        Fill(ui, "ab", "abc123", "abc123");
        ui.Register_BtnRegister();
        // Closing the hint returns to the register panel that raised it.
        ui.Error_BtnClose();
        Assert.False(ui.Panel_ErrorHint.activeInHierarchy);
        Assert.True(ui.Panel_Register.activeInHierarchy);
        ui.Register_BtnBack();
        Assert.True(ui.Panel_Login.activeInHierarchy);
        Assert.False(ui.Panel_Register.activeInHierarchy);
        Assert.Contains("LoadScene 1", Game.Log(ui.testBtn_Login));
    }

    [Fact]
    public void RequestTestButtonsSendTheirRequests()
    {
        Game.NewStart();
        RequestTest buttons = Scenes.Login().GetComponent<RequestTest>();

        string log = Game.Log(() =>
        {
            buttons.RegisterTest();
            buttons.LoginTest();
            buttons.AutoLoginTest();
            buttons.UpdateUserNameTest();
            buttons.UpdateRankListTest("42");
        });

        // The five buttons run in order, and none logs an Error. The account ends up named and
        // ranked with score 42.
        Assert.DoesNotContain("Error", log);
        Assert.Equal("测试账号1", RequestManager.Instance.GetUsername());
        Assert.Contains(RequestManager.Instance.GetRankList(), u => u.UserName == "测试账号1" && u.Score == "42");
    }

    private static void Fill(UIControlScript ui, string user, string pwd, string rpwd)
    {
        ui.Register_InputUser.text = user;
        ui.Register_InputPwd.text = pwd;
        ui.Register_InputRPwd.text = rpwd;
    }
}
