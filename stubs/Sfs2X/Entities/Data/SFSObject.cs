// Stand-in for Sfs2X's ISFSObject/SFSObject: a typed key-value map. A missing key reads as the
// type's default (0, false, null); a key holding another type throws, as a bad cast would.
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        bool GetBool(string key);
        int GetInt(string key);
        double GetDouble(string key);
        string GetUtfString(string key);
        ISFSObject GetSFSObject(string key);
    }

    public class SFSObject : ISFSObject
    {
        private readonly Dictionary<string, object> data = new Dictionary<string, object>();

        public SFSObject() { }

        public bool ContainsKey(string key) => data.ContainsKey(key);

        public bool GetBool(string key) => Get<bool>(key);
        public int GetInt(string key) => Get<int>(key);
        public double GetDouble(string key) => Get<double>(key);
        public string GetUtfString(string key) => Get<string>(key);
        public ISFSObject GetSFSObject(string key) => Get<ISFSObject>(key);

        public void PutBool(string key, bool value) => data[key] = value;
        public void PutInt(string key, int value) => data[key] = value;
        public void PutUtfString(string key, string value) => data[key] = value;
        // For whoever plays the server (src/ reads this type).
        public void PutSFSObject(string key, ISFSObject value) => data[key] = value;

        private T Get<T>(string key)
        {
            if (key == null || !data.TryGetValue(key, out object value) || value == null) return default(T);
            return (T)value;
        }
    }
}
