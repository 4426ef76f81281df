// Stand-in for UnityEngine.Resources: the game's assets are not here, so a prefab path gives a blank
// placeholder prefab (one per path, outside the scene) unless player/ supplies its contents, an art
// or sound path a blank asset named after the path, and a TextAsset the file with that path under
// the Resources folder beside the build.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        /// <summary>Stand-in only: what a prefab holds where the game's code looks inside it, by path; player/ sets it (null: a blank placeholder).</summary>
        public static Func<string, GameObject> Prefabs;

        internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(Object)) type = typeof(GameObject);
            if (type == typeof(TextAsset)) return LoadText(path);
            string key = type.FullName + ":" + path;
            Object o;
            if (s_loaded.TryGetValue(key, out o) && o != null) return o;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject)) o = (Prefabs == null ? null : Prefabs(path)) ?? Placeholder.Make(last, false);
            else if (typeof(Component).IsAssignableFrom(type)) o = ((GameObject)Load(path, typeof(GameObject))).GetComponent(type);
            else { o = (Object)Activator.CreateInstance(type, true); o.name = last; }
            s_loaded[key] = o;
            return o;
        }

        static TextAsset LoadText(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + "*"))
            {
                if (Path.ChangeExtension(f, null) != full && f != full) continue;
                TextAsset t = new TextAsset(File.ReadAllText(f));
                t.name = Path.GetFileName(full);
                return t;
            }
            return null;
        }
    }
}
