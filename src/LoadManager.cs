using UnityEngine;

public delegate void LoadOverCall(Object obj, object data);

/// <summary>
/// Loads prefabs from Resources and hands each to the caller's callback with the caller's data.
/// </summary>
public class LoadManager
{
    public const string PATH_PREFAB_POOL = "Prefab/Pool/";

    /// <summary>
    /// A path that loads nothing is logged and does not call back.
    /// </summary>
    public static void LoadPrefab(string path, LoadOverCall callback, object data)
    {
        Object obj = ResourcesLoad.Load(path);
        if (obj == null)
        {
            Debug.LogError("LoadPrefab missing:" + path);
            return;
        }

        if (callback != null)
        {
            callback(obj, data);
        }
    }
}
