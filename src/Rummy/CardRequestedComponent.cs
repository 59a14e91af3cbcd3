/*
 * Flag component. RummyContextExtensions combines it with isPlayerTurn for the self player.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class CardRequestedComponent : IComponent
    {
    }
}
