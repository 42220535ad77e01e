/*
 * Holds the session state shared by the request classes and persists it encrypted. Each Save
 * method serializes one property to JSON, encrypts it with AES under its own fixed key and stores
 * it through PersistenceUtils; each Load reverses this and replaces the property. Init restores
 * login data and saved credentials when their entries exist. LoginData must be set before any
 * request singleton that reads LoginData.Token is first created.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 数据管理器：用于保存和读取网络请求中所需要存储的数据。并且保存和读取进行加密，单例类型
    /// </summary>
    internal class RuntimeData : Singleton<RuntimeData>
    {
        /// <summary>
        /// 用户已经输入的认证信息（便于自动登录的实现）。Key 是账号（手机号），Value 是登录参数
        /// </summary>
        internal Dictionary<string, LoginParams> Auth { get; set; } = new Dictionary<string, LoginParams>();

        /// <summary>
        /// 登录信息实体
        /// </summary>
        internal LoginData LoginData { get; set; }

        /// <summary>
        /// 用户信息实体
        /// </summary>
        internal UserData UserData { get; set; }
        /// <summary>
        /// 统一的用户名
        /// </summary>
        internal string Username { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        internal void Init()
        {
            if (PersistenceUtils.Exists("1C31B577726F8F92"))
                LoadLoginData();

            if (PersistenceUtils.Exists("449C54959C03C3D0"))
                LoadAuth();
        }

        internal void SaveLoginData()
        {
            // AESEncryptor returns null on failure, and that null is passed to Save unchanged.
            string value = AES.AESEncryptor(JsonConvert.SerializeObject(LoginData), "9yhbQ78NdZHlXI/n048lbg7czoQ6AKUjzukWFqLABAk=");
            PersistenceUtils.Save("1C31B577726F8F92", value);
        }

        internal void LoadLoginData()
        {
            string value = AES.AESDecryptor(PersistenceUtils.Load<string>("1C31B577726F8F92"), "9yhbQ78NdZHlXI/n048lbg7czoQ6AKUjzukWFqLABAk=");
            LoginData = JsonConvert.DeserializeObject<LoginData>(value);
        }

        internal void SaveUserData()
        {
            string value = AES.AESEncryptor(JsonConvert.SerializeObject(UserData), "AFF97n4Tt+Aj4fSDrYqAh0co6bHToqVWI5evi5ZkBNI=");
            // User data is stored under the logged-in user's id, so LoginData must be set, and
            // each user gets a separate entry.
            PersistenceUtils.Save(LoginData.UserId, value);
        }

        internal void LoadUserData()
        {
            string value = AES.AESDecryptor(PersistenceUtils.Load<string>(LoginData.UserId), "AFF97n4Tt+Aj4fSDrYqAh0co6bHToqVWI5evi5ZkBNI=");
            UserData = JsonConvert.DeserializeObject<UserData>(value);
        }

        internal void SaveAuth()
        {
            string value = AES.AESEncryptor(JsonConvert.SerializeObject(Auth), "rVa4/qu8jeNeZ+FiVQGcV91crFUTDoqZu//otNE+UuU=");
            PersistenceUtils.Save("449C54959C03C3D0", value);
        }

        internal void LoadAuth()
        {
            string value = AES.AESDecryptor(PersistenceUtils.Load<string>("449C54959C03C3D0"), "rVa4/qu8jeNeZ+FiVQGcV91crFUTDoqZu//otNE+UuU=");
            // Replaces the whole dictionary; if decryption fails, value is null and
            // deserialization throws.
            Auth = JsonConvert.DeserializeObject<Dictionary<string, LoginParams>>(value);
        }
    }
}
