/*
 * Downloads the leaderboard with the stored token and keeps it in userDatas, which callers read
 * after GetRankList returns. On a "200" reply the list is replaced by the deserialized data array.
 * On any other code a toast shows the error and the previous list stays.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using ToastPlugin;
    using UnityEngine;

    /// <summary>
    /// 获取排行榜（包括世界排行数据）
    /// </summary>
    internal class GetRankListRequest : Singleton<GetRankListRequest>
    {
        private readonly string api = "api/v1/rank/rankList" + "?token=" + Singleton<RuntimeData>.Instance.LoginData.Token;

        /// <summary>
        /// 排行榜数据
        /// </summary>
        internal List<UserData> userDatas = new List<UserData>(50);

        internal bool GetRankList()
        {
            string value = HttpRequest.HttpGet(api);
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
            {
                UpdateUserDatas(value);
                return true;
            }
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnGetRankList]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }

        private void UpdateUserDatas(string value)
        {
            JObject jObject = JObject.Parse(value);
            // Assigns a new list rather than filling the old one, so the initial capacity of 50
            // applies only before the first success.
            userDatas = JsonConvert.DeserializeObject<List<UserData>>(jObject["data"].ToString());
        }
    }
}
