/*
 * Sends a GET with the token in the query string to read the player's place on the leaderboard. On
 * code "200" it stores data.rankNum in RankNum and returns true; any other code shows a toast with
 * the code and message and returns false.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json.Linq;
    using ToastPlugin;

    /// <summary>
    /// 获取自己在排行榜上的位置（index）
    /// </summary>
    internal class GetRankNumRequest : Singleton<GetRankNumRequest>
    {
        /// <summary>
        /// The URL is built when this instance is constructed. The token captured then is reused on
        /// every later call, and LoginData must already be set at that point.
        /// </summary>
        private readonly string api = "api/v1/rank/rankNum" + "?token=" + Singleton<RuntimeData>.Instance.LoginData.Token;

        /// <summary>
        /// 排行榜位置（从 0 开始）
        /// </summary>
        internal int RankNum;

        internal bool GetRankNum()
        {
            string value = HttpRequest.HttpGet(api);
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
            {
                // int.Parse throws if rankNum is not integer text.
                RankNum = int.Parse(JObject.Parse(value)["data"]["rankNum"].ToString());
                return true;
            }
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnGetRankNum]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
