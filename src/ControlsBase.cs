/*
 * Generic lazy singleton base: Instance builds T with Activator on first access under a lock, and
 * Depose clears it so the next access builds a new one.
 */
using System;

public class ControlsBase<T> where T : new()
{
    /// <summary>
    /// 构造函数
    /// </summary>
    protected ControlsBase()
    {

    }
    /// <summary>
    /// 释放
    /// </summary>
    public static void Depose()
    {
        _instance = default(T);
    }
    /// <summary>
    /// 获取单实例对象
    /// </summary>
    public static T Instance
    {
        get
        {
            // The outer check skips the lock after creation, and the inner check stops two threads
            // that both passed it from each creating an instance.
            if (_instance == null)
            {
                lock (_objLock)
                {
                    if (_instance == null)
                    {
                        _instance = Activator.CreateInstance<T>();

                    }
                }
            }

            return _instance;
        }
    }
    //单实例对象
    protected static T _instance = default(T);

    private static System.Object _objLock = new System.Object();
}
