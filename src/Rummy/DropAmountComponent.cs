/*
 * Integer read by GetMyDropAmount; that method returns 0 when there is no self player.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class DropAmountComponent : IComponent
    {
        public int Value { get; set; }
    }
}
