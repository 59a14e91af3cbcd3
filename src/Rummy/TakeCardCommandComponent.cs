/*
 * Player id, source and optional card (null when absent), built by NotificationSystem from
 * take_card messages.
 */
using Entitas;

namespace Rummy
{
    [Rummy]
    public class TakeCardCommandComponent : IComponent
    {
        public string PlayerId { get; set; }
        public string From { get; set; }
        public string Card { get; set; }
    }
}
