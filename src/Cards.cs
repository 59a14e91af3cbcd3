/*
 * The deck asset: every card once, looked up by its StringCard. GetCards turns a comma-separated
 * list such as "SPADES ACE, SPADES CARD_2" into cards, ignoring the spaces around each entry.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu]
public class Cards : ScriptableObject
{
    public List<Card> cards;

    private void OnEnable()
    {
        // The card art's sprites are named after their cards ("SPADES_ACE", "Joker"), which the
        // tutorial's lookups rely on; blank placeholder sprites get the same names.
        cards.ForEach(card => card.image.name = card.StringCard.Replace(' ', '_'));
    }

    public Card GetCard(string cardString)
    {
        return cards.Find(x => x.StringCard == cardString.Trim());
    }

    public List<Card> GetCards(string cardsString)
    {
        return cardsString.Split(',').Select(GetCard).ToList();
    }
}
