/*
 * Player component holding the last token number, filled from the "lastTokenNumber" variable.
 */
using Entitas;

namespace Ludo
{
    [Ludo]
    public class LastTokenNumberComponent : IComponent
    {
        public int Value;
    }
}
