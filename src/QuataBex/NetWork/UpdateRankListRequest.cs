/*
 * Posts the token and a score for the leaderboard. Success returns true without reading the reply,
 * and failure shows a toast and returns false.
 */
namespace QuataBex.NetWork
{
    using System.Collections.Generic;
    using ToastPlugin;

    /// <summary>
    /// 上传排行榜得分
    /// </summary>
    internal class UpdateRankListRequest : Singleton<UpdateRankListRequest>
    {
        private readonly string api = "api/v1/rank/rankList";

        internal bool UpdateRankList(string score)
        {
            // The score is passed on as the caller gave it, for example "30", with no number check
            // here. The token is read from LoginData at each call.
            string value = HttpRequest.HttpPost(api, new Dictionary<string, string>
            {
                { "token", Singleton<RuntimeData>.Instance.LoginData.Token },
                { "score", score }
            });
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
                return true;
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnUpdateRankList]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
