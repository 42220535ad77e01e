/*
 * Posts the token and a change to the gold count. Success returns true without reading anything
 * from the reply, and failure shows a toast with the code and message.
 */
namespace QuataBex.NetWork
{
    using System.Collections.Generic;
    using ToastPlugin;

    /// <summary>
    /// 改变金币的数量
    /// </summary>
    internal class UpdateGoldNumberRequest : Singleton<UpdateGoldNumberRequest>
    {
        private readonly string api = "api/v1/user/goldNumber";

        internal bool UpdateGoldNumber(int goldNumberChange)
        {
            // The token is read from LoginData on each call, so LoginData must be set first. The
            // change goes as decimal text: -5 is sent as "-5".
            string value = HttpRequest.HttpPost(api, new Dictionary<string, string>
            {
                { "token", Singleton<RuntimeData>.Instance.LoginData.Token },
                { "goldNumberChange", goldNumberChange.ToString() }
            });
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
                return true;
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnUpdateGoldNumber]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
