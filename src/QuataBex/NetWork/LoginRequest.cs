/*
 * Logs in with a phone number and password and, on code "200", keeps the server's data and the
 * credentials through SaveLoginData. RegisterRequest reuses that same method. AutoLogin returns
 * false when no LoginData is stored; otherwise CheckJWTRequest decides the result.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using ToastPlugin;

    /// <summary>
    /// 账号密码登录和自动登录
    /// </summary>
    internal class LoginRequest : Singleton<LoginRequest>
    {
        private readonly string api = "api/v1/user/login";

        internal bool Login(string phoneNumber, string password)
        {
            // The password is sent only after Security.PwdEncryptor is applied to it.
            string value = HttpRequest.HttpPost(api, new Dictionary<string, string>
            {
                { "phoneNumber", phoneNumber },
                { "password", Security.PwdEncryptor(password) }
            });
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
            {
                // Passes the plain password, because SaveLoginData applies PwdEncryptor itself.
                // Passing an already encrypted value would encrypt it twice.
                SaveLoginData(value, phoneNumber, password);
                return true;
            }
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnLogin]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }

        /// <summary>
        /// 用保存的令牌自动登录
        /// </summary>
        internal bool AutoLogin()
        {
            // 没有保存的登录信息
            if (Singleton<RuntimeData>.Instance.LoginData == null)
                return false;
            return Singleton<CheckJWTRequest>.Instance.CheckJWT();
        }

        /// <summary>
        /// 保存服务器返回的登录信息和用户输入的认证信息
        /// </summary>
        internal void SaveLoginData(string value, string phoneNumber, string password)
        {
            RuntimeData runtimeData = Singleton<RuntimeData>.Instance;
            // Only the "data" object of the reply is turned into LoginData.
            runtimeData.LoginData = JsonConvert.DeserializeObject<LoginData>(JObject.Parse(value)["data"].ToString());
            runtimeData.SaveLoginData();
            // Auth is keyed by phone number, so a new login for the same number replaces that
            // entry.
            runtimeData.Auth[phoneNumber] = new LoginParams { PhoneNumber = phoneNumber, Password = Security.PwdEncryptor(password) };
            runtimeData.SaveAuth();
        }
    }
}
