/*
 * Sends a GET with the token to read the player's name and stores it in RuntimeData.Username on
 * code "200". Any other code shows a toast and returns false.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json.Linq;
    using ToastPlugin;

    /// <summary>
    /// 获取玩家名字
    /// </summary>
    internal class GetUsernameRequest : Singleton<GetUsernameRequest>
    {
        /// <summary>
        /// Built once at construction, so this GET keeps the token from that moment even after a
        /// later login.
        /// </summary>
        private readonly string api = "api/v1/user/username" + "?token=" + Singleton<RuntimeData>.Instance.LoginData.Token;

        internal bool GetUsername()
        {
            string value = HttpRequest.HttpGet(api);
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
            {
                Singleton<RuntimeData>.Instance.Username = JObject.Parse(value)["data"]["username"].ToString();
                return true;
            }
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnGetUsername]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
