/*
 * Flag component on Rummy entities, carrying no data of its own.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class PlayerDealerComponent : IComponent
    {
    }
}
