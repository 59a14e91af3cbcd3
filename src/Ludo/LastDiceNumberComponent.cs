/*
 * Player component holding the last dice number, filled from the "lastDiceNumber" variable.
 */
using Entitas;

namespace Ludo
{
    [Ludo]
    public class LastDiceNumberComponent : IComponent
    {
        public int Value;
    }
}
