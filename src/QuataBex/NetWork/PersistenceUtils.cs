/*
 * Stores values as JSON strings under PlayerPrefs keys and reads them back with Newtonsoft.Json.
 * Check Exists before Load, since Load of a key that was never saved deserializes PlayerPrefs'
 * default string.
 */
namespace QuataBex.NetWork
{
    using Newtonsoft.Json;
    using UnityEngine;

    /// <summary>
    /// 本地持久化：数据以 JSON 保存在 PlayerPrefs 中
    /// </summary>
    internal static class PersistenceUtils
    {
        /// <summary>
        /// 是否存在该键
        /// </summary>
        internal static bool Exists(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        internal static void Save<T>(string key, T value)
        {
            PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value));
        }

        internal static T Load<T>(string key)
        {
            return JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
        }
    }
}
