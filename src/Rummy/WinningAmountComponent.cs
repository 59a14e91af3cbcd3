/*
 * Rummy component holding one integer value in a property.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class WinningAmountComponent : IComponent
    {
        public int Value { get; set; }
    }
}
