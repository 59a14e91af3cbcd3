// Stand-in for Sfs2X's user and room variables: a name and a value, read back through the typed
// getters (a value of another type throws, as the real casts do). A null value means "delete".
using System.Collections.Generic;
using Sfs2X.Entities.Data;

namespace Sfs2X.Entities.Variables
{
    public interface Variable
    {
        string Name { get; }
        object Value { get; }
        bool GetBoolValue();
        int GetIntValue();
        double GetDoubleValue();
        string GetStringValue();
        ISFSArray GetSFSArrayValue();
    }

    public interface UserVariable : Variable { }

    // The one rule for keeping variables, client and server side: a null value deletes the variable.
    internal static class VariableStore
    {
        internal static void Set<T>(Dictionary<string, T> variables, T variable) where T : Variable
        {
            if (variable.Value == null) variables.Remove(variable.Name);
            else variables[variable.Name] = variable;
        }
    }

    public interface RoomVariable : Variable { }

    public abstract class BaseVariable : Variable
    {
        protected BaseVariable(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }

        public bool GetBoolValue() => (bool)Value;
        public int GetIntValue() => (int)Value;
        public double GetDoubleValue() => (double)Value;
        public string GetStringValue() => (string)Value;
        public ISFSArray GetSFSArrayValue() => (ISFSArray)Value;

        public override string ToString() => "[Var: " + Name + ", Value: " + Value + "]";
    }

    public class SFSUserVariable : BaseVariable, UserVariable
    {
        public SFSUserVariable(string name, object value) : base(name, value) { }
    }

    // For whoever plays the server: src/ only reads room variables.
    public class SFSRoomVariable : BaseVariable, RoomVariable
    {
        public SFSRoomVariable(string name, object value) : base(name, value) { }
    }
}
