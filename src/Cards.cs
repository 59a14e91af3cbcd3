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

    public Card GetCard(string cardString)
    {
        return cards.Find(x => x.StringCard == cardString.Trim());
    }

    public List<Card> GetCards(string cardsString)
    {
        return cardsString.Split(',').Select(GetCard).ToList();
    }
}
