// Stand-in for Unity's Instantiate: copies a GameObject hierarchy (or an asset), copying the
// components' serialized fields and pointing references inside the hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Clone
    {
        internal static Object Copy(Object original, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject;
            if (src == null && original is Component) src = ((Component)original).gameObject;
            if (src == null) return original.CopyShallow();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> comps = new List<Component>();
            GameObject root = CopyObject(src, map, comps);
            root.name = src.name + "(Clone)";
            foreach (Component c in comps) CopyFields(c, (Component)map[c], map);

            if (parent != null) root.transform.SetParent(parent, false);
            if (position != null) root.transform.position = position.Value;
            if (rotation != null) root.transform.rotation = rotation.Value;
            if (!root.m_inScene) Transform.MoveIntoScene(root);
            if (root.activeInHierarchy) Lifecycle.ActiveChanged(root, true);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyObject(GameObject src, Dictionary<Object, Object> map, List<Component> comps)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.m_activeSelf = src.m_activeSelf;
            dst.m_placeholder = src.m_placeholder;
            dst.tag = src.tag;
            dst.layer = src.layer;
            map[src] = dst;
            map[src.transform] = dst.transform;
            comps.Add(src.transform);
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_gameObject = dst;
                dst.m_components.Add(nc);
                map[c] = nc;
                comps.Add(c);
            }
            foreach (Transform child in src.transform.m_children)
            {
                GameObject cc = CopyObject(child.gameObject, map, comps);
                cc.transform.m_parent = dst.transform;
                dst.transform.m_children.Add(cc.transform);
            }
            return dst;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour) ((Behaviour)to).m_enabled = ((Behaviour)from).m_enabled;
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool stub = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Transform) && (f.Name == "m_parent" || f.Name == "m_children")) continue;
                    if (!stub && !Placeholder.Serialized(f) || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object m;
                return map.TryGetValue(o, out m) ? m : o;
            }
            Array a = v as Array;
            if (a != null)
            {
                Array na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                return na;
            }
            IList l = v as IList;
            if (l != null && v.GetType().IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) nl.Add(Remap(e, map));
                return nl;
            }
            // A plain Serializable class instance, including one held in a copied array or list,
            // comes back unchanged, so the copy shares it with the original; Unity's Instantiate
            // gives the copy its own instance of such serialized data.
            return v;
        }
    }
}
