// Stand-in for Unity's Android bridge (AndroidJavaObject/AndroidJavaClass: calls do nothing and answer
// defaults) and UnityEngine.Android.Permission (answers what a test set; requests are logged).
using System;
using System.Threading;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName);

        public void CallStatic(string methodName, params object[] args) { }

        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName);

        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName);

        // A Java object answer is a new stand-in object; any other answer is the type's default.
        static T Answer<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T);

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Android
{
    public class PermissionCallbacks
    {
        public PermissionCallbacks() { }

        public event Action<string> PermissionGranted;
        public event Action<string> PermissionDenied;
        public event Action<string> PermissionDeniedAndDontAskAgain;

        internal void Answer(string permission, bool granted)
        {
            if (granted) PermissionGranted?.Invoke(permission);
            else PermissionDenied?.Invoke(permission);
        }
    }

    public struct Permission
    {
        public const string Camera = "android.permission.CAMERA";
        public const string CoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";

        // Stand-in only: the user's answer to every permission (tests set it).
        public static bool userAuthorizes = true;

        public static bool HasUserAuthorizedPermission(string permission) => userAuthorizes;

        // The answer comes back through the callbacks on the next frame.
        public static void RequestUserPermission(string permission, PermissionCallbacks callbacks)
        {
            Debug.Log("RequestUserPermission: " + permission);
            bool granted = userAuthorizes;
            SynchronizationContext context = SynchronizationContext.Current;
            if (callbacks == null) return;
            if (context != null) context.Post(_ => callbacks.Answer(permission, granted), null);
            else callbacks.Answer(permission, granted);
        }
    }
}
