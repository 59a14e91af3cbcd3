/*
 * Rummy component holding a single string value in a property.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class LastHandComponent : IComponent
    {
        public string Value { get; set; }
    }
}
