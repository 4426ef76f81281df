/*
 * Keeps a small key-to-name table for data files and reads JSON text assets under FileData into
 * typed lists with LitJson. Init must run before getJsonFile can return names.
 */
using Util;
using UnityEngine;
using System.Collections.Generic;

public class ConfigDataManager : Singleton<ConfigDataManager>
{
    Dictionary<string, string> JsonFileName;
    public void Init()
    {
        JsonFileName = new Dictionary<string, string>();
        JsonFileName.Add("Craft", "Craft");
        JsonFileName.Add("Materials", "Materials");
        JsonFileName.Add("AdventurersTalks", "AdventurersTalks");
        JsonFileName.Add("QuestArea", "QuestArea");
    }

    public string getJsonFile(string key)
    {
        try
        {
            // A missing key, a null key or a table that Init has not built all throw here, and
            // each case ends in a null result.
            return  JsonFileName[key];
        }
        catch (System.Exception)
        {
            return null;
        }
    }
    public void LoadData()
    {
    }

    public List<T> LoadJson<T>(string fileName)
    {
        string json = (ResourcesLoad.Load("FileData/" + fileName, typeof(TextAsset)) as TextAsset).text;
        // An empty text asset gives null, not an empty list.
        if (json.Length > 0)
        {
            return LitJson.JsonMapper.ToObject<List<T>>(json);
        }
        return null;
    }
}
