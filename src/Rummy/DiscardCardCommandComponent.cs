/*
 * Holds the player id and card that NotificationSystem reads from discard_card messages.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class DiscardCardCommandComponent : IComponent
    {
        public string PlayerId { get; set; }
        public string Card { get; set; }
    }
}
