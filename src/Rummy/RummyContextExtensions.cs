/*
 * Extensions on RummyContext for the selected cards and for questions about the self player. Each
 * query first checks isPlayerSelf, the unique self-entity flag, so it returns false or 0 when
 * there is no self player.
 */
using System.Collections.Generic;

namespace Rummy
{
    public static class RummyContextExtensions
    {
        public static void ClearSelectedCards(this RummyContext context)
        {
            // A new list is assigned through Replace, which raises the SelectedCards Any event;
            // the previous list object is left untouched.
            context.ReplaceSelectedCards(new List<CardView>());
        }

        public static void SetSelectedCard(this RummyContext context, CardView cardView)
        {
            // Selecting one card this way replaces any earlier selection instead of adding to it.
            context.ReplaceSelectedCards(new List<CardView> {cardView});
        }

        public static bool IsMyTurnArrangeCards(this RummyContext context)
        {
            return context.isPlayerSelf && context.playerSelfEntity.isTurnArrangeCards;
        }

        public static bool IsMyTurnAndCardRequested(this RummyContext context)
        {
            // True only while it is the self player's turn and that player has the CardRequested
            // flag.
            return context.isPlayerSelf &&
                   context.playerSelfEntity.isPlayerTurn &&
                   context.playerSelfEntity.isCardRequested;
        }

        public static bool IsMyTurnAndCardNotRequested(this RummyContext context)
        {
            // Same turn check as above, but requires that no card has been requested yet.
            return context.isPlayerSelf &&
                   context.playerSelfEntity.isPlayerTurn &&
                   !context.playerSelfEntity.isCardRequested;
        }

        public static int GetMyDropAmount(this RummyContext context)
        {
            if (!context.isPlayerSelf) return 0;
            // Precondition: the self entity must carry a DropAmount component.
            return context.playerSelfEntity.dropAmount.Value;
        }

        public static bool IsMyDeclared(this RummyContext context)
        {
            return context.isPlayerSelf && context.playerSelfEntity.isDeclared;
        }

        public static bool IsActiveSelf(this RummyContext context)
        {
            return context.isPlayerSelf && context.playerSelfEntity.isPlayerActive;
        }
    }
}
