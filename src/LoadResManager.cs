/*
 * Starts asset-bundle path setup and the AssetsTotal.txt data load. m_bComplete becomes true when
 * the load calls back LoadCsvOver, and m_bLoadRes records that LoadRes ran.
 */
using Util;
using UnityEngine;

public class LoadResManager : Singleton<LoadResManager>
{
    public bool m_bLoadRes;
    public bool m_bComplete;
    protected override void Init()
    {
    }
    public void LoadRes()
    {
        Engine.AssetLoadManager.Instance.InitAssetBundlePath();
        Engine.AssetLoadManager.Instance.LoadAssetData(LoadCsvOver, "AssetsTotal.txt");
        if (!m_bLoadRes)
        {
            m_bLoadRes = true;
        }
    }

    void LoadCsvOver()
    {
        m_bComplete = true;
    }
}
