/*
 * Registers a phone number and password. On code "200" it hands the reply to
 * LoginRequest.SaveLoginData, so the new account is kept as logged in without a separate login
 * request. Any other code shows a toast and returns false.
 */
namespace QuataBex.NetWork
{
    using System.Collections.Generic;
    using ToastPlugin;

    /// <summary>
    /// 注册新账号（注册成功后保存登录信息）
    /// </summary>
    internal class RegisterRequest : Singleton<RegisterRequest>
    {
        private readonly string api = "api/v1/user/register";

        internal bool Register(string phoneNumber, string password)
        {
            // Sends the same form fields as login, with the password passed through PwdEncryptor.
            string value = HttpRequest.HttpPost(api, new Dictionary<string, string>
            {
                { "phoneNumber", phoneNumber },
                { "password", Security.PwdEncryptor(password) }
            });
            ResponseHeader header = HttpUtil.GetResponseHeader(value);
            // 请求成功
            if (header.Code.Equals("200"))
            {
                // Gets the plain password, which SaveLoginData encrypts once itself.
                Singleton<LoginRequest>.Instance.SaveLoginData(value, phoneNumber, password);
                return true;
            }
            // 请求失败
            else
            {
                ToastHelper.ShowToast(string.Format("[ErrorOnRegister]\tCode={0}\tMsg={1}", header.Code, header.Msg));
                return false;
            }
        }
    }
}
