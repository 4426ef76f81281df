using System;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Reads the list of the game's assets. The assets ship inside Resources, so the list is a
    /// TextAsset there, one asset path a line, and no bundle path is needed.
    /// </summary>
    public class AssetLoadManager : Util.Singleton<AssetLoadManager>
    {
        public void InitAssetBundlePath()
        {
        }

        /// <summary>
        /// Calls back once the list is read; a missing list is logged and never calls back.
        /// </summary>
        public void LoadAssetData(Action callback, string fileName)
        {
            // Resources paths carry no extension.
            int dot = fileName.LastIndexOf('.');
            if (Resources.Load<TextAsset>(dot < 0 ? fileName : fileName.Substring(0, dot)) == null)
            {
                Debug.LogError("LoadAssetData missing:" + fileName);
                return;
            }

            if (callback != null)
            {
                callback();
            }
        }
    }
}
