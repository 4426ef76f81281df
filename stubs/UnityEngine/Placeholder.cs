// Stand-in for the missing scenes and prefabs: a blank placeholder object answers any component asked
// of it, and a component added to one gets its reference fields filled with placeholder children,
// the way the scene or prefab would have set them. Also Unity's serializer defaults for new components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholder
    {
        /// <summary>How many entries a serialized array or List of objects gets.</summary>
        internal const int ListEntries = 7;

        static readonly List<Component> s_chain = new List<Component>();

        internal static GameObject Make(string name, bool inScene)
        {
            GameObject go = new GameObject(name, inScene);
            go.m_placeholder = true;
            return go;
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static IEnumerable<FieldInfo> GameFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) yield return f;
        }

        static bool IsRef(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

        static Type ListElement(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        internal static void Fill(Component c)
        {
            s_chain.Add(c);
            try
            {
                foreach (FieldInfo f in GameFields(c.GetType()))
                {
                    if (f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    Type et = ft.IsArray ? ft.GetElementType() : ListElement(ft);
                    if (IsRef(ft))
                    {
                        f.SetValue(c, Child(c, ft, f.Name));
                    }
                    else if (et != null && IsRef(et))
                    {
                        IList l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                        for (int i = 0; i < ListEntries; i++) l.Add(Child(c, et, f.Name + i));
                        if (!ft.IsArray) { f.SetValue(c, l); continue; }
                        Array a = Array.CreateInstance(et, l.Count);
                        l.CopyTo(a, 0);
                        f.SetValue(c, a);
                    }
                }
            }
            finally
            {
                s_chain.Remove(c);
            }
        }

        static object Child(Component owner, Type type, string name)
        {
            if (type != typeof(GameObject))
                for (int i = s_chain.Count - 1; i >= 0; i--)
                    if (type.IsInstanceOfType(s_chain[i])) return s_chain[i];
            if (type.IsAbstract && type != typeof(Component)) return null;
            GameObject go = Make(name, owner.gameObject.m_inScene);
            Transform parent = owner.transform;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(Object).Assembly)
            {
                // another of the game's views: a popup or panel beside the owner in the scene, not inside it
                go.m_activeSelf = false;
                if (parent.parent != null) parent = parent.parent;
            }
            go.transform.SetParent(parent, false);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform) || type == typeof(Component)) return go.transform;
            return go.AddComponent(type);
        }

        /// <summary>Unity's serializer gives a new component empty arrays and Lists and "" for strings.</summary>
        internal static void SerializerDefaults(Component c)
        {
            foreach (FieldInfo f in GameFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(c, "");
                else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ListElement(ft) != null) f.SetValue(c, Activator.CreateInstance(ft));
            }
        }
    }
}
