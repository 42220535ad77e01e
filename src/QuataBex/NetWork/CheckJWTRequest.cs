/*
 * Checks the stored token with the server, returning true on code "200"; otherwise it shows the
 * code and message in a toast and returns false.
 */
namespace QuataBex.NetWork
{
    using ToastPlugin;
    using UnityEngine;

    /// <summary>
    /// 检查 JWT 令牌是否有效
    /// </summary>
    internal class CheckJWTRequest : Singleton<CheckJWTRequest>
    {
        /// <summary>
        /// The token is read once, when the singleton is created, so LoginData must already be set
        /// by then.
        /// </summary>
        private readonly string api = "jwt" + "?token=" + Singleton<RuntimeData>.Instance.LoginData.Token;

        internal bool CheckJWT()
        {
            string value = HttpRequest.HttpGet(api);
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
                return true;
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnCheckJWT]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
