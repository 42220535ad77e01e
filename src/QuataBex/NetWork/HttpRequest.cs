/*
 * Sends synchronous GET and form POST requests to the game server and returns the response body as
 * a string. HTTP error statuses still yield the server's body. Failures with no response yield a
 * synthesized JSON object with code and msg, so callers can parse either case through
 * HttpUtil.GetResponseHeader.
 */
namespace QuataBex.NetWork
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// 数据交互类型设计为 application/x-www-form-urlencoded 类型
    /// </summary>
    internal static class HttpRequest
    {
        /// <summary>
        /// 服务器地址：环境变量 GAME_SERVER，默认为正式服务器
        /// </summary>
        private static readonly string server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://game-server.example/";

        internal static string HttpGet(string api)
        {
            // The api is appended without a separator, so the base address must end with a slash
            // and api paths must not start with one.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(server + api);
            webRequest.Method = "GET";
            webRequest.ContentType = "text/html;charset=UTF-8";

            HttpWebResponse webResponse;
            try
            {
                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (WebException webException)
            {
                // Status codes such as 404 or 500 throw WebException but still carry the response,
                // and its body is read below.
                webResponse = webException.Response as HttpWebResponse;
                // 连接失败、超时等没有响应时，返回失败结果
                if (webResponse == null)
                    return new JObject { { "code", webException.Status.ToString() }, { "msg", webException.Message } }.ToString();
            }
            // The body is decoded as UTF-8 whatever charset the response declares.
            Stream responseStream = webResponse.GetResponseStream();
            StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8);
            string result = streamReader.ReadToEnd();
            streamReader.Close();
            responseStream.Close();
            return result;
        }

        internal static string HttpPost(string api, string value)
        {
            String postUrl = server + api;
            string result = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(postUrl);

            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";


            byte[] bytes = Encoding.UTF8.GetBytes(value);
            // ContentLength counts UTF-8 bytes, not characters: "a=你好" is 4 characters but 8
            // bytes.
            request.ContentLength = bytes.Length;
            // The body must be fully written before GetResponse sends the request.
            using (Stream writeStream = request.GetRequestStream())
            {
                writeStream.Write(bytes, 0, bytes.Length);
                writeStream.Close();
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException webException)
            {
                // Handled the same way as in HttpGet: error statuses keep their body, and no
                // response gives the synthesized code/msg JSON.
                response = webException.Response as HttpWebResponse;
                // 连接失败、超时等没有响应时，返回失败结果
                if (response == null)
                    return new JObject { { "code", webException.Status.ToString() }, { "msg", webException.Message } }.ToString();
            }

            using (StreamReader readStream = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                result = readStream.ReadToEnd();
            }

            return result;
        }

        internal static string HttpPost(string api, Dictionary<string, string> value)
        {
            // Encodes the pairs as key=value joined by & before posting.
            return HttpPost(api, HttpUtil.DictToPostStr(value));
        }
    }
}
