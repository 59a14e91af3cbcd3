/*
 * Flag checked by IsMyTurnArrangeCards on the self player's entity.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class TurnArrangeCardsComponent : IComponent
    {
    }
}
