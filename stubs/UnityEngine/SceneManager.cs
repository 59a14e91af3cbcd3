// Stand-in for Unity's UnityEngine.SceneManagement: scenes are registered by the host as build methods
// (SceneManager.AddScene, stand-in only); loading one destroys the current scene (DontDestroyOnLoad
// objects survive), runs its build, gives every null serialized reference a blank object as a scene file
// would, then runs Awake and OnEnable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal Engine.SceneData m_Data;

        public string name => m_Data?.name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        const int k_BlankDepth = 3;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // Host-facing (stand-in only): registers a scene by its build method.
        public static void AddScene(string name, Action build) => s_Scenes[name] = build;

        public static Scene GetActiveScene() => new Scene { m_Data = Engine.s_ActiveScene };

        // Outside a frame the scene loads now; inside one, at the end of that frame.
        public static void LoadScene(string sceneName)
        {
            if (!s_Scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (Engine.s_InFrame) Engine.s_PendingScene = sceneName;
            else LoadNow(sceneName);
        }

        internal static void LoadNow(string sceneName)
        {
            Engine.EnsureContext();
            foreach (Object o in Engine.LiveObjects())
            {
                if (o is GameObject go && go.transform.m_Parent == null && !go.m_IsAsset && go.m_Scene != Engine.s_DontDestroyScene)
                    Engine.DestroyNow(go);
            }
            var scene = new Engine.SceneData(sceneName);
            Engine.s_ActiveScene = scene;
            Engine.s_Building = true;
            try
            {
                s_Scenes[sceneName]();
                foreach (Object o in Engine.LiveObjects())
                {
                    if (o is Component c && !c.m_GameObject.m_IsAsset && c.transform.root.m_GameObject.m_Scene == scene)
                        FillBlanks(c, 0);
                }
            }
            finally
            {
                Engine.s_Building = false;
            }
            foreach (Object o in Engine.LiveObjects())
            {
                if (o is GameObject go && go.transform.m_Parent == null && go.m_Scene == scene) Engine.Activate(go);
            }
            Engine.FlushDestroys();
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        // Gives each null serialized reference of the object's own (non-Unity) classes a blank of its type,
        // also inside its nested serializable objects and structs and their lists; null lists become empty.
        internal static void FillBlanks(Object target, int depth)
        {
            if (depth >= k_BlankDepth) return;
            Fill(target, (target as Component)?.m_GameObject, depth, 0);
        }

        static void Fill(object target, GameObject owner, int depth, int nest)
        {
            if (nest > 7) return;
            foreach (FieldInfo f in Engine.SerializedFields(target.GetType()))
            {
                string ns = f.DeclaringType.Namespace ?? "";
                if (ns.StartsWith("UnityEngine", StringComparison.Ordinal) || ns.StartsWith("TMPro", StringComparison.Ordinal)) continue;
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                Type element = Engine.ElementType(ft);
                if (typeof(Object).IsAssignableFrom(ft))
                {
                    if (value != null) continue;
                    bool prefab = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
                    Object blank = Blank(ft, f.Name, prefab ? null : owner, depth);
                    if (blank != null) f.SetValue(target, blank);
                }
                else if (element != null)
                {
                    if (value == null) f.SetValue(target, Engine.EmptyCollection(ft));
                    else if (Engine.IsSerializableClass(element) && !element.IsValueType)
                    {
                        foreach (object item in (IList)value)
                        {
                            if (item != null) Fill(item, owner, depth, nest + 1);
                        }
                    }
                }
                else if (Engine.IsSerializableClass(ft))
                {
                    if (value == null) f.SetValue(target, value = JsonUtility.Defaults(ft));
                    Fill(value, owner, depth, nest + 1);
                    if (ft.IsValueType) f.SetValue(target, value);
                }
            }
        }

        // A blank object of the type: GameObjects and components on a new child of owner (or, with no
        // owner, on a new asset-like object outside the scene), other assets empty.
        internal static Object Blank(Type type, string name, GameObject owner, int depth)
        {
            if (type.IsAbstract || type == typeof(Object)) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = new GameObject(name);
                if (owner != null) go.transform.SetParent(owner.transform, false);
                else
                {
                    go.m_IsAsset = true;
                    go.m_Scene = null;
                }
                if (type == typeof(GameObject)) return go;
                Component c = go.AddComponent(type);
                FillBlanks(c, depth + 1);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = Engine.NewScriptableObject(type);
                so.name = name;
                FillBlanks(so, depth + 1);
                return so;
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
