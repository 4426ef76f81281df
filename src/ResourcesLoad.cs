/*
 * Thin wrappers over the three Resources.Load overloads. Each swallows any exception and returns
 * null instead, so callers handle a missing asset and a failed load with one null check.
 */
using System;
using UnityEngine;

public class ResourcesLoad
{
    public static T Load<T>(string path) where T : UnityEngine.Object
    {
        T obj = null;
        try
        {
            obj = Resources.Load<T>(path);
        }
        catch (Exception)
        {
        }
        return obj;
    }
     
    public static UnityEngine.Object Load(string path)
    {
        UnityEngine.Object obj = null;
        try
        {
            obj = Resources.Load(path);
        }
        catch (Exception)
        {
        }
        return obj;
    }
    
    public static UnityEngine.Object Load(string path, Type systemTypeInstance)
    {
        UnityEngine.Object obj = null;
        try
        {
            obj = Resources.Load(path, systemTypeInstance);
        }
        catch (Exception)
        {
        }
        return obj;
    }
}
