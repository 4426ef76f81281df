/*
 * Routes prefab instantiation and destruction through optional replaceable hooks, falling back to
 * Unity's GameObject.Instantiate and GameObject.Destroy when no hook is assigned.
 */
using UnityEngine;

namespace Engine {
  public static class InstanceHandler{
    public delegate GameObject InstantiateDelegate(GameObject prefab, Vector3 pos, Quaternion rot);
    public delegate void DestroyDelegate(GameObject instance);
    
    
    public static InstantiateDelegate InstantiateDelegates;
    public static DestroyDelegate DestroyDelegates;

    
    internal static GameObject InstantiatePrefab(GameObject prefab, Vector3 pos, Quaternion rot){
      // Because these are multicast delegates, combining several handlers makes this return only
      // the last handler's GameObject.
      return InstantiateDelegates != null ? InstantiateDelegates(prefab, pos, rot) : GameObject.Instantiate(prefab, pos, rot);
    }

    internal static void DestroyInstance(GameObject instance){
      if(DestroyDelegates != null) DestroyDelegates(instance);
      else GameObject.Destroy(instance);
    }
  }
}
