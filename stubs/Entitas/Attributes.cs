// Stand-in for Entitas' code-generation attributes: plain markers on the components and on
// Contexts; Contexts' constructor finds its [PostConstructor] methods by reflection.
using System;

namespace Entitas.CodeGeneration.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class ContextAttribute : Attribute
    {
        /// <summary>
        /// The context name is dropped here, unlike Entitas, whose attribute keeps it in a
        /// contextName field.
        /// </summary>
        public ContextAttribute(string contextName) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class UniqueAttribute : Attribute { }

    public enum EventTarget { Any, Self }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = true)]
    public class EventAttribute : Attribute
    {
        public EventAttribute(EventTarget eventTarget) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class DontGenerateAttribute : Attribute
    {
        public DontGenerateAttribute(bool generateIndex) { }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PrimaryEntityIndexAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute { }
}
