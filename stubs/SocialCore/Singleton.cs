// Stand-in for Autodesk.Social.BaseEntities.Patterns.Singleton<T>: one lazily created instance per type.
namespace Autodesk.Social.BaseEntities.Patterns
{
    public static class Singleton<T> where T : class, new()
    {
        private static readonly object s_lock = new object();
        private static T s_instance;

        public static T Instance
        {
            get
            {
                lock (s_lock)
                {
                    if (s_instance == null)
                        s_instance = new T();
                    return s_instance;
                }
            }
        }
    }
}
