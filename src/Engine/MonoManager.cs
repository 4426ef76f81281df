/*
 * Provides a lazily created MonoManager component that survives scene loads and is reached through
 * the Instance property.
 */
using UnityEngine;

namespace Engine
{
    /// <summary>  
    /// 用途:继承MonoBehaviour的单例类  
    /// </summary>  
    public class MonoManager : MonoBehaviour
    {

        void Awake()
        {
        }

        private void Start()
        {
        }
        /// <summary>  
        /// 获取单例  
        /// </summary>  
        public static MonoManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // Only in the Windows editor does the getter first search the scene for an
                    // existing MonoManager; elsewhere it goes straight to creating one.
                    if (Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        m_instance = MonoManager.FindObjectOfType<MonoManager>();
                    }
                    if (m_instance == null)
                    {
                        GameObject go = new GameObject();
                        m_instance = go.AddComponent<MonoManager>();
                        go.name = "MonoManager";
                        // Without DontDestroyOnLoad, the object would be destroyed on the next
                        // scene load.
                        DontDestroyOnLoad(go);
                    }
                }
                return m_instance;
            }
        }
        /// <summary>  
        /// 静态变量,属于类  
        /// </summary>  
        private static MonoManager m_instance = null;
    }
}
