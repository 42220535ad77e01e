/*
 * Singleton that holds the relative version endpoint path; the body of CheckVersion sends no
 * request.
 */
namespace QuataBex.NetWork
{
    using UnityEngine;

    /// <summary>
    /// 检查游戏是否有新版本
    /// </summary>
    internal class CheckVersionRequest : Singleton<CheckVersionRequest>
    {
        private readonly string api = "version";

        internal void CheckVersion()
        {
        }
    }
}
