// Stand-in for Sfs2X's ISFSArray/SFSArray: an ordered list of values (src/ reads SFSObjects from it;
// whoever plays the server fills it with AddSFSObject).
using System.Collections.Generic;

namespace Sfs2X.Entities.Data
{
    public interface ISFSArray
    {
        int Count { get; }
        ISFSObject GetSFSObject(int index);
    }

    public class SFSArray : ISFSArray
    {
        private readonly List<object> items = new List<object>();

        public SFSArray() { }

        public int Count => items.Count;

        public ISFSObject GetSFSObject(int index) => (ISFSObject)items[index];

        public void AddSFSObject(ISFSObject value) => items.Add(value);
    }
}
