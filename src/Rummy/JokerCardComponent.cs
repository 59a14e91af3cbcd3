/*
 * Rummy component holding one string in a public field.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class JokerCardComponent : IComponent
    {
        public string Value;
    }
}
