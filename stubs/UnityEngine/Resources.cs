// Stand-in for Unity's Resources: Load reads <AppContext.BaseDirectory>/Resources/<path>.json (a
// ScriptableObject filled by JsonUtility's rules); other types get a blank asset named after the path.
// Loaded assets are cached.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly List<Object> s_Loaded = new List<Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).FullName + ":" + path;
            if (s_Cache.TryGetValue(key, out Object cached) && cached) return (T)cached;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            string json = File.Exists(file) ? File.ReadAllText(file) : null;
            Object asset;
            string name = Path.GetFileName(path);
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                if (json == null || typeof(T).IsAbstract) return null;
                ScriptableObject so = Engine.NewScriptableObject(typeof(T));
                JsonUtility.FromJsonOverwrite(json, so);
                SceneManagement.SceneManager.FillBlanks(so, 1);
                so.name = name;
                asset = so;
            }
            else if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
            {
                // A GameObject is made even when no file exists at the path, unlike Unity, which
                // returns null for a resource it cannot find.
                asset = SceneManagement.SceneManager.Blank(typeof(GameObject), name, null, 0);
            }
            else
            {
                asset = SceneManagement.SceneManager.Blank(typeof(T), name, null, 0);
                if (asset == null) return null;
            }
            s_Cache[key] = asset;
            s_Loaded.Add(asset);
            return (T)asset;
        }

        // Loaded assets first, then the other live objects of the type (scene objects, inactive ones and blanks included).
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var result = new List<T>();
            foreach (Object o in s_Loaded) if (o is T t && !o.m_Destroyed) result.Add(t);
            foreach (Object o in Engine.LiveObjects()) if (o is T t && !result.Contains(t)) result.Add(t);
            return result.ToArray();
        }

        internal static void ClearCache()
        {
            s_Cache.Clear();
            s_Loaded.Clear();
        }
    }
}
