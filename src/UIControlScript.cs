/*
 * Runs the login and registration screens. It switches between three panels, checks input against
 * regular expressions, calls the RequestManager singleton to log in or register, and loads scene
 * build index 1 after a successful login. The error panel also serves to show the registration
 * success message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using QuataBex.NetWork;
using System;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;

public class UIControlScript : MonoBehaviour {

    /// <summary>
    /// 登录界面面板
    /// </summary>
    public GameObject Panel_Login;
    /// <summary>
    /// 注册界面面板
    /// </summary>
    public GameObject Panel_Register;
    /// <summary>
    /// 错误信息提示面板
    /// </summary>
    public GameObject Panel_ErrorHint;
    /// <summary>
    /// 登录界面账号输入框
    /// </summary>
    public InputField Login_InputUser;
    /// <summary>
    /// 登录界面密码输入框
    /// </summary>
    public InputField Login_InputPwd;
    /// <summary>
    /// 注册界面账号输入框
    /// </summary>
    public InputField Register_InputUser;
    /// <summary>
    /// 注册界面密码输入框
    /// </summary>
    public InputField Register_InputPwd;
    /// <summary>
    /// 注册界面二次密码输入框
    /// </summary>
    public InputField Register_InputRPwd;
    /// <summary>
    /// 错误信息输出栏
    /// </summary>
    public Text Error_TextHint;

	// Use this for initialization
	void Start () {
        // Initialises the request manager before the login panel is first shown.
        MonoSingleton<RequestManager>.Instance.Init();
        ChangePanel(Panel_Login);
	}
	
    /// <summary>
    /// 延迟跳转场景
    /// </summary>
    /// <returns>The LoginSuc.</returns>
    IEnumerator ShowLoginSuc()
    {
        Debug.Log("Login Success!");
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// 面板管理
    /// </summary>
    /// <param name="gameObject">要展示的界面.</param>
    void ChangePanel(GameObject gameObject) {
        // The error panel is hidden along with the other two, so any open hint closes whenever the
        // main panel changes.
        Panel_Login.SetActive(false);
        Panel_Register.SetActive(false);
        Panel_ErrorHint.SetActive(false);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 错误提示管理
    /// </summary>
    /// <param name="str">提示内容</param>
    void ChangePanel_Error(string str) {
        // The hint is laid over whichever main panel is currently active, which stays visible.
        Error_TextHint.text = str;
        Panel_ErrorHint.SetActive(true);
    }

    /// <summary>
    /// 提交登陆信息
    /// </summary>
    public void Login_BtnLogin() {

        string username = Login_InputUser.text;
        string pwd = Login_InputPwd.text;

        if (username != null && pwd != null) {
            // Login goes through the request manager whenever both fields have text objects;
            // format checks apply only to registration.
            if (MonoSingleton<RequestManager>.Instance.Login(username,pwd))
            {
                //用户名为空时
                if (MonoSingleton<RequestManager>.Instance.GetUsername() == "") {
                    // Gives the account a default display name if the stored name is empty before
                    // entering the game.
                    MonoSingleton<RequestManager>.Instance.UpdateUserName("无名");
                }
                clearLoginPannel();
                // Loads the next scene at once, with no delay.
                SceneManager.LoadScene(1);
            }
            else
            {
                // A failed login only clears the fields; no hint is shown.
                clearLoginPannel();
            }
        }
    }

    /// <summary>
    /// 测试用function
    /// </summary>
    public void testBtn_Login() {
        // Loads the game scene without any login request.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// 切换面板
    /// </summary>
    public void Login_BtnReginster() {
        ChangePanel(Panel_Register);
    }

    /// <summary>
    /// 关闭错误提示面板
    /// </summary>
    public void Error_BtnClose() {
        Panel_ErrorHint.SetActive(false);
    }

    /// <summary>
    /// 切换面板
    /// </summary>
    public void Register_BtnBack() {
        ChangePanel(Panel_Login);
    }

    /// <summary>
    /// 提交注册信息
    /// </summary>
    public void Register_BtnRegister() {

        string username = Register_InputUser.text;
        string pwd = Register_InputPwd.text;
        string rpwd = Register_InputRPwd.text;

        //用户名密码符合规范
        if (accountRegular(username) && passwordRegular(pwd))
        {
            //传递并获取服务器返回值
            if (pwd.Equals(rpwd))
            {
                // Register is called only when both formats are valid and the two passwords match.
                // If it returns false, nothing is cleared and no hint appears.
                if (MonoSingleton<RequestManager>.Instance.Register(username, pwd))
                {
                    clearRegistPannel();
                    Panel_Register.SetActive(false);
                    ChangePanel(Panel_Login);
                    // Must come after ChangePanel, which hides the error panel; in the other order
                    // the success message would be hidden at once.
                    ChangePanel_Error("注册成功");
                    MonoSingleton<RequestManager>.Instance.UpdateUserName("无名英雄");
                }
            }
            else if (!pwd.Equals(rpwd))
            {
                ChangePanel_Error("两次密码不一致，请重新确认");
                clearRegistPannel();
            }
        }
        // These checks run whatever happened above. If both formats are invalid, the account
        // message is set last and replaces the password message. An invalid password clears every
        // field, while an invalid account on its own keeps them.
        if (!passwordRegular(pwd)) {
            ChangePanel_Error("密码格式不符合规范\n需要6~16位包含数字及字母的密码");
            clearRegistPannel();
        }
        if (!accountRegular(username)) {
            ChangePanel_Error("账号格式不符合规范\n需要2~12位包含数字及字母的账号");
        }

    }

    /// <summary>
    /// 清除注册面板信息
    /// </summary>
    public void clearRegistPannel() {
        Register_InputUser.text = "";
        Register_InputPwd.text = "";
        Register_InputRPwd.text = "";
    }

    /// <summary>
    /// 清除登录面板信息
    /// </summary>
    public void clearLoginPannel() {
        Login_InputUser.text = "";
        Login_InputPwd.text = "";
    }

    /// <summary>
    /// 账户格式正则检查
    /// </summary>
    /// <returns><c>true</c>, if account regular was passed, <c>false</c> otherwise.</returns>
    /// <param name="account">Account.</param>
    bool accountRegular(string account)
    {
        // The lookaheads require at least one digit and one ASCII letter, and the whole length
        // must be 2 to 12 characters. "a1" passes, "ab" fails for lack of a digit, and the
        // 13-character "abc1234567890" fails. IgnorePatternWhitespace strips the layout spaces and
        // the # comments from the pattern, and Multiline lets ^ and $ also match at line breaks.
        return Regex.IsMatch(account, @"
    ^(?=.*[0-9])                    #必须包含数字
    (?=.*[a-zA-Z])                  #必须包含小写或大写字母
    .{2,12}$                        #至少2个字符，最多12个字符
    ", RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline);
    }

    /// <summary>
    /// 密码正则检查
    /// </summary>
    /// <returns><c>true</c>, if password regular was passed, <c>false</c> otherwise.</returns>
    /// <param name="password">Password.</param>
    bool passwordRegular(string password) {
        // Same rule as the account check but with 6 to 16 characters: "abc123" passes and "abc12"
        // fails.
        return Regex.IsMatch(password, @"
    ^(?=.*[0-9])                    #必须包含数字
    (?=.*[a-zA-Z])                  #必须包含小写或大写字母
    .{6,16}$                        #至少6个字符，最多16个字符
    ",RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline);
    }


}
