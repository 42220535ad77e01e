using LitJson;

public class QQUser
{
    /// <summary>
    /// 玩家账号
    /// </summary>
    public string UserID { get; private set; }
    /// <summary>
    /// 玩家昵称
    /// </summary>
    public string Username { get; private set; }
    /// <summary>
    /// 玩家头像
    /// </summary>
    public string UserIconUrl { get; private set; }
    /// <summary>
    /// 玩家 Token
    /// </summary>
    public string Token { get; private set; }

    /// <summary>
    /// All four properties have private setters, so these values can only be set here.
    /// </summary>
    public QQUser(string userID, string username, string userIconUrl, string token)
    {
        UserID = userID;
        Username = username;
        UserIconUrl = userIconUrl;
        Token = token;
    }
}
