// Stand-in for Unity's UnityEngine.Object: name, identity, "== null" once destroyed, Destroy at the end
// of the frame, DontDestroyOnLoad, Instantiate (clones a hierarchy, remapping references inside it).

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        internal readonly int m_InstanceID = ++s_NextId;
        internal bool m_Destroyed;
        internal bool m_PendingDestroy;
        internal string m_Name = "";

        public Object()
        {
            Engine.Register(this);
        }

        public string name
        {
            get { return this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
            set
            {
                if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value;
                else m_Name = value;
            }
        }

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x), yNull = IsNull(y);
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => m_InstanceID;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;

        public static void Destroy(Object obj) => Engine.ScheduleDestroy(obj);

        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (IsNull(go)) return;
            // For a child object, the whole root is moved here, while Unity only accepts root
            // objects and leaves a child where it is, with a warning.
            GameObject root = go.transform.root.gameObject;
            if (!root.m_IsAsset) root.m_Scene = Engine.s_DontDestroyScene;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
            => (T)Engine.Clone(original, parent, instantiateInWorldSpace);

        // First active, enabled object of type T in the loaded scenes.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in Engine.LiveObjects())
            {
                if (!(o is T t)) continue;
                if (o is GameObject g && g.activeInHierarchy) return t;
                if (o is Component c && c.m_GameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) return t;
            }
            return null;
        }
    }

    public class ScriptableObject : Object { }

    // Blank assets: a scene or Resources hands these out where art, audio or text would be.
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        internal byte[] m_Bytes = new byte[0];

        internal Texture2D() { }

        /// <summary>
        /// The stored bytes are returned unchanged here, and they are empty for a blank texture,
        /// while Unity encodes the texture's pixels as PNG.
        /// </summary>
        public byte[] EncodeToPNG() => m_Bytes;
    }

    public sealed class Sprite : Object { internal Sprite() { } }

    public sealed class Material : Object { internal Material() { } }

    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        /// <summary>
        /// Every clip reports one second here, while Unity reports the clip's real length.
        /// </summary>
        public float length => 1f;
    }

    public class TextAsset : Object
    {
        internal TextAsset() { }
        public string text => "";
    }
}
