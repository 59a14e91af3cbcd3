// Stand-in for Sfs2X.Entities.User: this client's view of a user (name, id, variables).
using System.Collections.Generic;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
    /// <summary>
    /// User is a class with an internal constructor here. In Sfs2X, User is an interface
    /// implemented by SFSUser.
    /// </summary>
    public class User
    {
        private readonly Dictionary<string, UserVariable> variables = new Dictionary<string, UserVariable>();

        internal User(int id, string name, bool isItMe)
        {
            Id = id;
            Name = name;
            IsItMe = isItMe;
        }

        public int Id { get; }
        public string Name { get; }
        public bool IsItMe { get; }

        public bool IsJoinedInRoom(Room room) => room != null && room.Users.Contains(this);

        public bool ContainsVariable(string name) => variables.ContainsKey(name);

        public UserVariable GetVariable(string name) =>
            variables.TryGetValue(name, out UserVariable variable) ? variable : null;

        public List<UserVariable> GetVariables() => new List<UserVariable>(variables.Values);

        // A variable whose value is null is removed, as the real client does.
        public void SetVariable(UserVariable variable)
        {
            if (variable == null) return;
            VariableStore.Set(variables, variable);
        }

        internal void ReplaceVariables(List<UserVariable> all)
        {
            variables.Clear();
            all.ForEach(SetVariable);
        }

        public override string ToString() => "[User: " + Name + ", Id: " + Id + ", isMe: " + IsItMe + "]";
    }
}
