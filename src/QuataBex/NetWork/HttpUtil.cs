/*
 * Helpers that form-encode POST fields and pull the code and msg fields out of a JSON reply.
 */
namespace QuataBex.NetWork
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Newtonsoft.Json.Linq;

    internal static class HttpUtil
    {
        internal static string DictToPostStr(Dictionary<string, string> value)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int step = 0;
            foreach (var v in value)
            {
                if (step > 0)
                    stringBuilder.Append("&");
                // Keys and values are percent-escaped, so {a:"1 2", b:"x&y"} becomes
                // a=1%202&b=x%26y; step puts an & only between pairs, and an empty dictionary
                // gives "".
                stringBuilder.AppendFormat("{0}={1}", Uri.EscapeDataString(v.Key), Uri.EscapeDataString(v.Value));
                step++;
            }
            return stringBuilder.ToString();
        }

        internal static ResponseHeader GetResponseHeader(string value)
        {
            ResponseHeader header = new ResponseHeader();
            var json = JObject.Parse(value);
            // Requires a JSON object with both code and msg; a numeric code of 200 becomes the
            // string "200".
            header.Code = json["code"].ToString();
            header.Msg = json["msg"].ToString();
            return header;
        }
    }
}
