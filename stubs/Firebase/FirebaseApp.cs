// Stand-in for the Firebase Unity SDK's core (namespace Firebase): the dependency check always
// answers Available; apps and options are plain objects; FirebaseException carries an error code.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public sealed class AppOptions
    {
        public static AppOptions LoadFromJsonConfig(string json) => new AppOptions();
    }

    public sealed class FirebaseApp
    {
        private FirebaseApp() { }

        public static FirebaseApp Create(AppOptions options, string name) => new FirebaseApp();

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() =>
            Task.FromResult(DependencyStatus.Available);
    }

    public class FirebaseException : Exception
    {
        public FirebaseException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
