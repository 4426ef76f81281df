namespace Util
{
    /// <summary>
    /// One lazily made instance per type. The instance is stored before Init runs, so an Init that
    /// reaches other singletons (or this one) finds it.
    /// </summary>
    public class Singleton<T> where T : Singleton<T>, new()
    {
        private static T m_instance;

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new T();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        protected virtual void Init()
        {
        }
    }
}
