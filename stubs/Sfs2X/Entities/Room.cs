// Stand-in for Sfs2X.Entities.Room: this client's view of a room (users, variables, counts).
// UserCount is the count the server last reported; in a game room every user is a player.
using System.Collections.Generic;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
    /// <summary>
    /// Room is a class here. In Sfs2X, Room is an interface implemented by SFSRoom, which exposes
    /// Id, GroupId, IsGame and its user list publicly.
    /// </summary>
    public class Room
    {
        private readonly Dictionary<string, RoomVariable> variables = new Dictionary<string, RoomVariable>();

        internal Room(int id)
        {
            Id = id;
        }

        internal int Id { get; }
        internal string GroupId { get; set; }
        internal bool IsGame { get; set; }
        internal List<User> Users { get; } = new List<User>();

        public string Name { get; internal set; }
        public int MaxUsers { get; internal set; }
        public int UserCount { get; internal set; }
        public bool IsJoined { get; internal set; }

        public List<User> PlayerList => IsGame ? new List<User>(Users) : new List<User>();

        public RoomVariable GetVariable(string name) =>
            variables.TryGetValue(name, out RoomVariable variable) ? variable : null;

        public List<RoomVariable> GetVariables() => new List<RoomVariable>(variables.Values);

        public void RemoveUser(User user) => Users.Remove(user);

        internal void SetVariable(RoomVariable variable) => VariableStore.Set(variables, variable);

        internal void ReplaceVariables(List<RoomVariable> all)
        {
            variables.Clear();
            all.ForEach(SetVariable);
        }

        public override string ToString() => "[Room: " + Name + ", Id: " + Id + ", GroupId: " + GroupId + "]";
    }
}
