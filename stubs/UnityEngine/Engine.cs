// The Unity stand-in's engine: object registry, lifecycle messages by reflection, the frame loop
// (PlayerLoop.RunFrame), coroutines, Destroy at the end of the frame, Instantiate's cloning, the
// frame-thread SynchronizationContext, and the frame clock (Time).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    // Host-facing (stand-in only): the host and the tests run frames through this.
    public static class PlayerLoop
    {
        // Raised once a frame after the MonoBehaviours' Update and the coroutines.
        public static event Action Updated;

        public static bool QuitRequested { get; internal set; }

        public static void RunFrame() => Engine.RunFrame();

        // Destroys every object (DontDestroyOnLoad ones and the loaded scene too), clears queued posts and the clock.
        public static void Reset() => Engine.Reset();

        internal static void RaiseUpdated() => Updated?.Invoke();
    }

    public static class Time
    {
        /// <summary>
        /// Each frame moves the clock forward by a fixed 0.05 seconds times timeScale, which is 20
        /// frames per simulated second. Unity measures deltaTime from the real time that has
        /// passed.
        /// </summary>
        internal const float k_FrameSeconds = 0.05f;

        public static float deltaTime => k_FrameSeconds * Engine.s_TimeScale;

        public static float timeScale
        {
            get { return Engine.s_TimeScale; }
            set { Engine.s_TimeScale = value; }
        }
    }

    internal static class Engine
    {
        internal sealed class SceneData
        {
            internal readonly string name;
            internal SceneData(string n) { name = n; }
        }

        internal sealed class InvokeEntry
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
        }

        /// <summary>
        /// Only Post is queued. Send comes from the base class and runs the callback at once on
        /// whatever thread calls it, while Unity's context hands a worker thread's Send to the main
        /// thread and waits for it.
        /// </summary>
        sealed class FrameContext : SynchronizationContext
        {
            readonly Queue<KeyValuePair<SendOrPostCallback, object>> m_Queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (m_Queue) m_Queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            internal void RunQueued()
            {
                KeyValuePair<SendOrPostCallback, object>[] items;
                lock (m_Queue)
                {
                    items = m_Queue.ToArray();
                    m_Queue.Clear();
                }
                foreach (var item in items)
                {
                    try { item.Key(item.Value); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }

            internal void Clear()
            {
                lock (m_Queue) m_Queue.Clear();
            }
        }

        internal static readonly SceneData s_DontDestroyScene = new SceneData("DontDestroyOnLoad");
        internal static SceneData s_ActiveScene = new SceneData("");
        internal static bool s_Building;
        internal static bool s_InFrame;
        internal static long s_Frame;
        internal static double s_Time;
        internal static float s_TimeScale = 1f;
        internal static string s_PendingScene;
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Object> s_Live = new List<Object>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
        static FrameContext s_Context;
        static readonly Type[] s_Bool = { typeof(bool) };

        internal static void Register(Object o)
        {
            lock (s_Live) s_Live.Add(o);
        }

        internal static List<Object> LiveObjects()
        {
            var result = new List<Object>();
            lock (s_Live)
            {
                foreach (Object o in s_Live)
                {
                    if (!o.m_Destroyed) result.Add(o);
                }
            }
            return result;
        }

        // Installs on the calling thread (the frame thread) the one context whose posts run at the start of the next frame.
        internal static void EnsureContext()
        {
            if (s_Context == null) s_Context = new FrameContext();
            if (SynchronizationContext.Current != s_Context) SynchronizationContext.SetSynchronizationContext(s_Context);
        }

        // ---- the frame ----

        internal static void RunFrame()
        {
            EnsureContext();
            s_InFrame = true;
            try
            {
                s_Frame++;
                s_Time += Time.deltaTime;
                RunStarts();
                s_Context.RunQueued();
                if (s_Frame == 1)
                {
                    foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb)) Call(mb, "OnApplicationFocus", s_Bool, true);
                }
                // Only Update is sent each frame. FixedUpdate and LateUpdate, which Unity also
                // calls, are never looked up.
                foreach (MonoBehaviour mb in Behaviours()) if (Runs(mb)) Call(mb, "Update");
                RunInvokes();
                RunCoroutines(false);
                try { PlayerLoop.RaiseUpdated(); }
                catch (Exception e) { Debug.LogException(e); }
                RunCoroutines(true);
                FlushDestroys();
            }
            finally
            {
                s_InFrame = false;
            }
            if (s_PendingScene != null)
            {
                string scene = s_PendingScene;
                s_PendingScene = null;
                SceneManagement.SceneManager.LoadNow(scene);
            }
        }

        static bool Runs(MonoBehaviour mb) => mb.m_Started && mb.m_EnableCalled && !mb.m_Destroyed && !mb.m_PendingDestroy;

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (Object o in LiveObjects()) if (o is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed || mb.m_PendingDestroy) continue;
                    mb.m_Started = true;
                    any = true;
                    Call(mb, "Start");
                }
                if (!any) return;
            }
        }

        // ---- lifecycle ----

        internal static MethodInfo FindMethod(Type type, string name, Type[] args)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + args.Length;
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue(key, out MethodInfo cached)) return cached;
                MethodInfo found = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
                {
                    found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
                    if (found != null) break;
                }
                s_Methods[key] = found;
                return found;
            }
        }

        static object Call(Object target, string name) => Call(target, name, Type.EmptyTypes);

        static object Call(Object target, string name, Type[] argTypes, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, argTypes);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, argTypes.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (s_Building || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_EnableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        // The object has become active in the hierarchy: Awake and OnEnable for it and its active children.
        internal static void Activate(GameObject go)
        {
            if (s_Building || go.m_Destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb) AwakeAndEnable(mb);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf) Activate(child.m_GameObject);
            }
        }

        // The object has become inactive in the hierarchy: OnDisable for it and its children; their coroutines stop.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopCoroutines(mb);
                if (mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = false;
                    Call(mb, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray()) Deactivate(child.m_GameObject);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.m_Enabled) AwakeAndEnable(mb);
            else if (mb.m_EnableCalled)
            {
                mb.m_EnableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        internal static void ApplicationQuit()
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.m_Awoken && !mb.m_Destroyed) Call(mb, "OnApplicationQuit");
            }
        }

        internal static ScriptableObject NewScriptableObject(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            return so;
        }

        // ---- destroying ----

        internal static void ScheduleDestroy(Object obj)
        {
            if (Object.IsNull(obj) || obj.m_PendingDestroy) return;
            obj.m_PendingDestroy = true;
            if (obj is GameObject go) MarkPending(go.transform);
            lock (s_PendingDestroy) s_PendingDestroy.Add(obj);
        }

        static void MarkPending(Transform t)
        {
            foreach (Component c in t.m_GameObject.m_Components) c.m_PendingDestroy = true;
            foreach (Transform child in t.m_Children) MarkPending(child);
        }

        internal static void FlushDestroys()
        {
            for (int round = 0; round < 100; round++)
            {
                Object[] items;
                lock (s_PendingDestroy)
                {
                    items = s_PendingDestroy.ToArray();
                    s_PendingDestroy.Clear();
                }
                if (items.Length == 0) break;
                foreach (Object o in items) DestroyNow(o);
            }
            lock (s_Live) s_Live.RemoveAll(o => o.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                Deactivate(go);
                DestroyTree(go);
                Transform t = go.transform;
                if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.m_EnableCalled)
                    {
                        mb.m_EnableCalled = false;
                        Call(mb, "OnDisable");
                    }
                    if (mb.m_Awoken) Call(mb, "OnDestroy");
                }
                c.m_GameObject?.m_Components.Remove(c);
                c.m_Destroyed = true;
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.m_Awoken) Call(mb, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
            go.m_Destroyed = true;
        }

        internal static void Reset()
        {
            foreach (Object o in LiveObjects())
            {
                if (o is GameObject go && go.transform.m_Parent == null) DestroyNow(go);
            }
            foreach (Object o in LiveObjects()) o.m_Destroyed = true;
            lock (s_Live) s_Live.Clear();
            lock (s_PendingDestroy) s_PendingDestroy.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Context?.Clear();
            s_Frame = 0;
            s_Time = 0;
            s_TimeScale = 1f;
            s_PendingScene = null;
            s_Building = false;
            s_InFrame = false;
            s_ActiveScene = new SceneData("");
            PlayerLoop.QuitRequested = false;
            Resources.ClearCache();
        }

        // ---- coroutines and Invoke ----

        internal static void Step(Coroutine co)
        {
            while (!co.m_Done)
            {
                bool moved;
                try
                {
                    moved = co.m_Routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    Finish(co);
                    return;
                }
                object y = co.m_Routine.Current;
                co.m_Wait = null;
                co.m_ResumeFrame = s_Frame + 1;
                switch (y)
                {
                    case null:
                        return;
                    case WaitForSeconds ws:
                        double until = s_Time + ws.m_Seconds - 1e-6;
                        co.m_Wait = () => s_Time >= until;
                        return;
                    case WaitForEndOfFrame _:
                        co.m_EndOfFrame = true;
                        return;
                    case Coroutine other:
                        if (other.m_Done) continue;
                        co.m_WaitingFor = other;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        co.m_Wait = () => op.isDone;
                        return;
                    // Any other yielded value, such as an IEnumerator or a CustomYieldInstruction,
                    // just resumes on the next frame. Unity runs a yielded IEnumerator as a nested
                    // routine and polls keepWaiting on a CustomYieldInstruction.
                    default:
                        return;
                }
            }
        }

        internal static void Finish(Coroutine co)
        {
            if (co.m_Done) return;
            co.m_Done = true;
            s_Coroutines.Remove(co);
            foreach (Coroutine waiter in s_Coroutines.ToArray())
            {
                if (waiter.m_WaitingFor != co) continue;
                waiter.m_WaitingFor = null;
                Step(waiter);
            }
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Owner == mb) Finish(co);
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || co.m_WaitingFor != null || co.m_EndOfFrame != endOfFrame) continue;
                if (!endOfFrame && (s_Frame < co.m_ResumeFrame || (co.m_Wait != null && !co.m_Wait()))) continue;
                if (Object.IsNull(co.m_Owner) || !co.m_Owner.m_GameObject.activeInHierarchy)
                {
                    Finish(co);
                    continue;
                }
                co.m_EndOfFrame = false;
                co.m_Wait = null;
                Step(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, due = s_Time + time - 1e-6, rate = rate });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry entry in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(entry) || s_Time < entry.due) continue;
                if (Object.IsNull(entry.owner))
                {
                    s_Invokes.Remove(entry);
                    continue;
                }
                if (entry.rate > 0f) entry.due += entry.rate;
                else s_Invokes.Remove(entry);
                if (entry.owner.m_GameObject.activeInHierarchy) Call(entry.owner, entry.method);
            }
        }

        // ---- queries ----

        internal static void Collect<T>(GameObject go, List<T> into, bool includeInactive, bool firstOnly)
        {
            if (go.m_Destroyed || (!includeInactive && !go.m_ActiveSelf)) return;
            foreach (Component c in go.m_Components)
            {
                if (c.m_Destroyed || !(c is T t)) continue;
                into.Add(t);
                if (firstOnly) return;
            }
            foreach (Transform child in go.transform.m_Children)
            {
                Collect(child.m_GameObject, into, includeInactive, firstOnly);
                if (firstOnly && into.Count > 0) return;
            }
        }

        // ---- serialized fields (Unity's rule: public or [SerializeField], not [NonSerialized], of a serializable type) ----

        internal static List<FieldInfo> SerializedFields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out List<FieldInfo> cached)) return cached;
                var chain = new List<Type>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType) && t != typeof(MonoBehaviour)
                     && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
                    chain.Insert(0, t);
                var fields = new List<FieldInfo>();
                foreach (Type t in chain)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        if (!IsSerializableType(f.FieldType, true)) continue;
                        fields.Add(f);
                    }
                }
                s_Fields[type] = fields;
                return fields;
            }
        }

        internal static bool IsSerializableType(Type t, bool allowCollections)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (allowCollections)
            {
                Type e = ElementType(t);
                if (e != null) return IsSerializableType(e, false);
            }
            if (t.IsValueType && t.Namespace == "UnityEngine") return true;
            return IsSerializableClass(t);
        }

        internal static bool IsSerializableClass(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition) return false;
            if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System", StringComparison.Ordinal)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
        }

        // Element type of T[] or List<T>; null for anything else.
        internal static Type ElementType(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }

        internal static object NewInstance(Type t)
        {
            if (t.IsValueType) return Activator.CreateInstance(t);
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }

        internal static object EmptyCollection(Type t) => t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t);

        // ---- Instantiate ----

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).m_GameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            }
            clone.m_Name = source.m_Name + "(Clone)";
            clone.m_IsAsset = false;
            clone.m_Scene = s_ActiveScene;
            Transform ct = clone.transform, st = source.transform;
            if (parent == null)
            {
                ct.m_LocalPosition = st.position;
                ct.m_LocalRotation = st.rotation;
                ct.m_LocalScale = st.lossyScale;
            }
            else
            {
                if (worldPositionStays)
                {
                    ct.m_LocalPosition = st.position;
                    ct.m_LocalRotation = st.rotation;
                    ct.m_LocalScale = st.lossyScale;
                }
                clone.m_ActiveSelf = false;
                ct.SetParent(parent, worldPositionStays);
                clone.m_ActiveSelf = source.m_ActiveSelf;
            }
            if (clone.activeInHierarchy) Activate(clone);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.m_Name);
            go.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = go;
            Transform st = source.transform, ct = go.transform;
            map[st] = ct;
            ct.m_LocalPosition = st.m_LocalPosition;
            ct.m_LocalRotation = st.m_LocalRotation;
            ct.m_LocalScale = st.m_LocalScale;
            // For a RectTransform, only sizeDelta is copied beyond the local position, rotation
            // and scale. Unity's Instantiate copies all of its values, anchors and pivot included.
            if (st is RectTransform srt) ((RectTransform)ct).sizeDelta = srt.sizeDelta;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                // The built-in components here, such as AudioSource and CanvasGroup, keep their
                // values in properties or non-public fields that SerializedFields does not pick
                // up. A clone's clip, volume or alpha therefore start at their defaults, and only
                // enabled is carried over, while Unity copies every setting of a component.
                if (c is Behaviour b) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.m_Children)
            {
                if (child.m_GameObject.m_Destroyed) continue;
                GameObject cc = CloneTree(child.m_GameObject, map);
                cc.transform.m_Parent = ct;
                ct.m_Children.Add(cc.transform);
            }
            return go;
        }

        // Copies the serialized fields of one object to its clone; references into the cloned hierarchy go to the clones.
        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth = 0)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
        }

        static object CopyValue(object v, Type type, Dictionary<object, object> map, int depth)
        {
            // A null array, list or plain serializable object stays null in the clone. Unity's
            // serializer does not keep null for such fields and gives an empty collection or a new
            // instance instead.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            Type element = ElementType(type);
            if (element != null)
            {
                var items = (IList)v;
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(CopyValue(items[i], element, map, depth), i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(CopyValue(item, element, map, depth));
                return list;
            }
            if (IsSerializableClass(v.GetType()) && !v.GetType().IsValueType)
            {
                if (depth >= 7) return null;
                object copy = NewInstance(v.GetType());
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }
    }
}
