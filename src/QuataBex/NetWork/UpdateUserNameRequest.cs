/*
 * Posts the token and a new player name. Success returns true without reading the reply, and
 * failure shows a toast and returns false.
 */
namespace QuataBex.NetWork
{
    using System.Collections.Generic;
    using ToastPlugin;

    /// <summary>
    /// 修改玩家名字
    /// </summary>
    internal class UpdateUserNameRequest : Singleton<UpdateUserNameRequest>
    {
        private readonly string api = "api/v1/user/username";

        internal bool UpdateUserName(string username)
        {
            // The token is read from LoginData at each call, so it follows the latest login. The
            // name is sent as given, with no check here.
            string value = HttpRequest.HttpPost(api, new Dictionary<string, string>
            {
                { "token", Singleton<RuntimeData>.Instance.LoginData.Token },
                { "username", username }
            });
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
                return true;
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnUpdateUserName]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
