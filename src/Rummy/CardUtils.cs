/*
 * Checks whether a list of cards forms a set, a pure sequence or a sequence under rummy rules,
 * treating some cards as wild. IsSet and IsSequence split the cards into wild ones and the rest
 * using IsJoker, then test only the rest. IsPureSequence instead rejects any printed joker
 * outright. Sequence gaps are counted under both an ace-low and an ace-high rank order, the
 * smaller count is kept, and in IsSequence wild cards may fill that many gaps. Every check first
 * requires at least three cards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rummy
{
    public class CardUtils
    {
        /// <summary>
        /// Ace-low order, with the ace-high order below; GetMissingCardCount tries both, so A-2-3
        /// counts as a run in this order and Q-K-A in the other.
        /// </summary>
        private static readonly List<CardRankEnum> CardSortType1 = new List<CardRankEnum> { CardRankEnum.ACE, CardRankEnum.CARD_2, CardRankEnum.CARD_3, CardRankEnum.CARD_4, CardRankEnum.CARD_5, CardRankEnum.CARD_6, CardRankEnum.CARD_7, CardRankEnum.CARD_8, CardRankEnum.CARD_9, CardRankEnum.CARD_10, CardRankEnum.JACK, CardRankEnum.QUEEN, CardRankEnum.KING };
        private static readonly List<CardRankEnum> CardSortType2 = new List<CardRankEnum> { CardRankEnum.CARD_2, CardRankEnum.CARD_3, CardRankEnum.CARD_4, CardRankEnum.CARD_5, CardRankEnum.CARD_6, CardRankEnum.CARD_7, CardRankEnum.CARD_8, CardRankEnum.CARD_9, CardRankEnum.CARD_10, CardRankEnum.JACK, CardRankEnum.QUEEN, CardRankEnum.KING, CardRankEnum.ACE };

        public static bool IsSet(List<Card> cards, Card jokerCard)
        {
            if (!IsPreValid(cards)) { return false; }

            List<Card> jokerCards = GetAllJokers(cards, jokerCard);
            List<Card> nonJokerCards = cards.Where(x => !jokerCards.Contains(x)).ToList();
            int uniqueSuites = nonJokerCards.Select(x => x.cardSuit).Distinct().Count();
            // A set may not repeat a suit, so two non-wild sevens of the same suit fail here.
            if (uniqueSuites != nonJokerCards.Count) { return false; }
            // All on an empty list is true, so three or more wild cards alone pass as a set.
            return IsSameRank(nonJokerCards);
        }

        public static bool IsPureSequence(List<Card> cards)
        {
            if (!IsPreValid(cards)) { return false; }

            var hasJokers = cards.Any(x => x.joker);
            if (hasJokers) { return false; }

            List<Card> nonJokerCards = cards.Where(x => !x.joker).ToList();
            if (!IsSameSuite(nonJokerCards)) { return false; }

            int uniqueRanks = nonJokerCards.Select(x => x.cardRank).Distinct().Count();
            // Duplicate ranks are rejected here, which also keeps every gap counted later at zero
            // or above.
            if (uniqueRanks != nonJokerCards.Count) { return false; }

            return GetMissingCardCount(nonJokerCards.Select(x => x.cardRank).ToList()) == 0;
        }

        public static bool IsSequence(List<Card> cards, Card jokerCard)
        {
            if (!IsPreValid(cards)) { return false; }

            List<Card> jokerCards = GetAllJokers(cards, jokerCard);
            List<Card> nonJokerCards = cards.Where(x => !jokerCards.Contains(x)).ToList();

            if (!IsSameSuite(nonJokerCards)) { return false; }

            int uniqueRanks = nonJokerCards.Select(x => x.cardRank).Distinct().Count();
            if (uniqueRanks != nonJokerCards.Count) { return false; }

            var missingCardCount = GetMissingCardCount(nonJokerCards.Select(card => card.cardRank).ToList());
            // Extra wild cards are allowed; for example, 4, 6 and 7 of one suit plus one wild card
            // give a missing count of 1, and 1 >= 1 passes.
            return jokerCards.Count >= missingCardCount;
        }
        
        private static List<Card> GetAllJokers(List<Card> cards, Card jokerCard) { return cards.FindAll(x => IsJoker(x, jokerCard)); }

        public static bool AllJokers(List<Card> cards, Card jokerCard) { return cards.All(x => IsJoker(x, jokerCard)); }

        private static bool IsJoker(Card card, Card jokerCard)
        {
            // If the revealed joker card is itself a printed joker, aces become the wild rank;
            // otherwise its own rank is.
            CardRankEnum cardRank = jokerCard.joker ? CardRankEnum.ACE : jokerCard.cardRank;
            return card.joker || card.cardRank == cardRank;
        }

        private static int GetMissingCardCount(List<CardRankEnum> list)
        {
            var missingCountType1 = GetMissingCountBySortedType(CardSortType1, list);
            var missingCountType2 = GetMissingCountBySortedType(CardSortType2, list);
            return Math.Min(missingCountType1, missingCountType2);
        }

        private static int GetMissingCountBySortedType(IList<CardRankEnum> cardSortType, IEnumerable<CardRankEnum> list)
        {
            // Ranks are sorted by their position in the given order, so the same ranks can yield
            // different gaps under the ace-low and ace-high orders.
            var sortedCardRanks = list.OrderBy(cardSortType.IndexOf).ToList();
            var missingCardCount = 0;
            for (var i = 0; i < sortedCardRanks.Count; i++)
            {
                if (i == 0) { continue; }

                CardRankEnum currentCardRank = sortedCardRanks[i];
                CardRankEnum prevCardRank = sortedCardRanks[i - 1];
                int rankDiff = cardSortType.IndexOf(currentCardRank) - cardSortType.IndexOf(prevCardRank);
                // Each adjacent pair adds its index distance minus one; for example, 3 then 6 adds
                // 2 for the absent 4 and 5.
                missingCardCount += rankDiff - 1;
            }

            return missingCardCount;
        }

        private static bool IsPreValid(ICollection cards) { return cards.Count >= 3; }

        /// <summary>
        /// An empty list passes, because All is true on no elements.
        /// </summary>
        private static bool IsSameSuite(IReadOnlyCollection<Card> cards) { return cards.All(x => x.cardSuit == cards.First().cardSuit); }

        private static bool IsSameRank(IReadOnlyCollection<Card> cards) { return cards.All(x => x.cardRank == cards.First().cardRank); }
    }
}
