/*
 * Creates one T on first access through its parameterless constructor and returns the same object
 * afterwards; each closed type, such as Singleton<RuntimeData>, has its own instance.
 */
namespace QuataBex.NetWork
{
    /// <summary>
    /// 泛型类的基类单例
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Singleton<T> where T : class, new()
    {
        private static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null)
                    instance = new T();
                return instance;
            }
        }
    }
}
