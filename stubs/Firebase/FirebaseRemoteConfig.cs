// Stand-in for Firebase.RemoteConfig: fetch and activate succeed at once; GetValue answers a
// value a test put in RemoteValues, else the default set by SetDefaultsAsync, else "".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public struct ConfigValue
    {
        internal ConfigValue(string value) { StringValue = value; }

        public string StringValue { get; }

        /// <summary>"1", "true", "t", "yes", "y" and "on" (any case) are true; anything else is false.</summary>
        public bool BooleanValue
        {
            get
            {
                switch ((StringValue ?? "").ToLowerInvariant())
                {
                    case "1": case "true": case "t": case "yes": case "y": case "on": return true;
                    default: return false;
                }
            }
        }
    }

    public sealed class FirebaseRemoteConfig
    {
        /// <summary>Test hook: values "on the server", which win over the defaults.</summary>
        public static readonly Dictionary<string, string> RemoteValues = new Dictionary<string, string>();

        private static FirebaseRemoteConfig _default;
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();

        public static FirebaseRemoteConfig DefaultInstance => _default ??= new FirebaseRemoteConfig();

        public Task SetDefaultsAsync(IDictionary<string, object> defaults)
        {
            lock (_defaults)
                foreach (var pair in defaults)
                    _defaults[pair.Key] = pair.Value is bool b ? (b ? "true" : "false") : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            return Task.CompletedTask;
        }

        public Task FetchAsync(TimeSpan cacheExpiration) => Task.CompletedTask;

        public Task<bool> ActivateAsync() => Task.FromResult(true);

        public ConfigValue GetValue(string key)
        {
            lock (RemoteValues)
                if (RemoteValues.TryGetValue(key, out var remote)) return new ConfigValue(remote);
            lock (_defaults)
                return new ConfigValue(_defaults.TryGetValue(key, out var value) ? value : "");
        }
    }
}
