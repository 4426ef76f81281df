using System;
using System.Collections.Generic;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Reads the list of the game's assets. The assets ship inside Resources, so the list is a
    /// TextAsset there, one asset path a line.
    /// </summary>
    public class AssetLoadManager : Util.Singleton<AssetLoadManager>
    {
        private string m_assetBundlePath;
        private List<string> m_assetNames = new List<string>();

        public void InitAssetBundlePath()
        {
            m_assetBundlePath = "";
        }

        /// <summary>
        /// Calls back once the list is read; a missing list is logged and never calls back.
        /// </summary>
        public void LoadAssetData(Action callback, string fileName)
        {
            // Resources paths carry no extension.
            int dot = fileName.LastIndexOf('.');
            TextAsset list = Resources.Load<TextAsset>(m_assetBundlePath + (dot < 0 ? fileName : fileName.Substring(0, dot)));
            if (list == null)
            {
                Debug.LogError("LoadAssetData missing:" + fileName);
                return;
            }

            m_assetNames.Clear();
            string[] lines = list.text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string name = lines[i].Trim();
                if (name.Length > 0)
                {
                    m_assetNames.Add(name);
                }
            }

            if (callback != null)
            {
                callback();
            }
        }
    }
}
