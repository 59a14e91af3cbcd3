/*
 * Registers the Rummy UI systems in run order: button clicks, card actions, results, discard pile,
 * joker, dealer symbol, the card move animations and the countdown.
 */
namespace Rummy
{
    public sealed class UiSystems : Feature
    {
        public UiSystems(Contexts contexts)
        {
            Add(new ButtonClickHandleSystem(contexts));
            Add(new CardActionsPanelSystem(contexts));
            Add(new ResultSystem(contexts));
            Add(new DiscardPileSystem(contexts));
            Add(new JokerCardSystem(contexts));
            Add(new DealerSymbolHideShowSystem(contexts));
            Add(new TakeCardMoveSystem(contexts));
            Add(new DiscardCardMoveSystem(contexts));
            Add(new CountDownTimerSystem(contexts));
        }
    }
}
