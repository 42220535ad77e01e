/*
 * Fetches the player's gold count with the stored token. When the reply code is not "200", it
 * shows the error in a toast and returns int.MinValue.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json.Linq;
    using ToastPlugin;
    using  UnityEngine;

    internal class GetGoldNumberRequest : Singleton<GetGoldNumberRequest>
    {
        /// <summary>
        /// The token is read once, when the singleton is created.
        /// </summary>
        private readonly string api = "api/v1/user/goldNumber" + "?token=" + Singleton<RuntimeData>.Instance.LoginData.Token;

        internal int GetGoldNumber()
        {
            string value = HttpRequest.HttpGet(api);
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // NetWork Success
            if (header.Code.Equals("200"))
            {
                // Reads data.goldNumber, so {"code":"200","msg":"ok","data":{"goldNumber":35}}
                // returns 35.
                return int.Parse(JObject.Parse(value)["data"]["goldNumber"].ToString());
            }
            // NetWork Error
            else
            {
                ToastHelper.ShowToast(string.Format("[GetGoldNumberRequest]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return int.MinValue;
            }
        }
    }
}
