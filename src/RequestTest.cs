/*
 * Sends RequestManager's register, login, auto-login, rename and rank-update requests, one public
 * method per request, all with fixed values except the score, for manual testing.
 */
using QuataBex.NetWork;
using UnityEngine;

public class RequestTest : MonoBehaviour
{
    /// <summary>
    /// 注册测试
    /// </summary>
    public void RegisterTest()
    {
        string accountNumber = "10000000001";
        string password = "PASSWORD_PLACEHOLDER";
        RequestManager.Instance.Register(accountNumber, password);
    }

    /// <summary>
    /// 账号密码登录测试
    /// </summary>
    public void LoginTest()
    {
        string accountNumber = "10000000001";
        string password = "PASSWORD_PLACEHOLDER";
        RequestManager.Instance.Login(accountNumber, password);
    }

    /// <summary>
    /// 账号自动登录测试
    /// </summary>
    public void AutoLoginTest()
    {
        RequestManager.Instance.AutoLogin();
    }

    /// <summary>
    /// 用户名修改测试
    /// </summary>
    public void UpdateUserNameTest()
    {
        string userName = "测试账号1";
        RequestManager.Instance.UpdateUserName(userName);
    }

    /// <summary>
    /// 排行榜测试
    /// </summary>
    public void UpdateRankListTest(string score)
    {
        // The score is passed through as a string, unchanged.
        RequestManager.Instance.UpdateRankList(score);
    }

}
