/*
 * Rummy component holding a single string value in a property.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class DiscardHistoryComponent : IComponent
    {
        public string Value { get; set; }
    }
}
