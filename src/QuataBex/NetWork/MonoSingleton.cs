/*
 * Lazily resolves one component of type T. It tries the cached instance, then one found in the
 * loaded scenes, and only then creates a new GameObject named after T that survives scene loads.
 */
namespace QuataBex.NetWork
{
    using UnityEngine;

    /// <summary>
    /// Mono的单例模式，继承于Mono类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;
        public static T Instance
        {
            get
            {
                // Unity reports a destroyed component as null, so the lookup runs again after
                // destruction.
                if (instance == null)
                {
                    instance = GameObject.FindObjectOfType<T>();
                    if (instance == null)
                    {
                        GameObject thisMonoSingleton = new GameObject(typeof(T).Name);
                        instance = thisMonoSingleton.AddComponent<T>();
                        DontDestroyOnLoad(thisMonoSingleton);
                        Debug.Log("已创建该管理类单例：" + typeof(T).Name);
                    }
                }
                return instance;
            }
        }
    }
}
