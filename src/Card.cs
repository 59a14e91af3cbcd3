/*
 * One playing card: suit, rank, the joker flag and its sprite. StringCard is the form the server and
 * the Cards lookups use: "SPADES CARD_2" (suit, a space, rank), or "Joker" for the joker.
 */
using System;
using UnityEngine;

[Serializable]
public class Card
{
    public CardSuitEnum cardSuit;
    public CardRankEnum cardRank;
    public bool joker;
    public Sprite image;

    public string StringCard => joker ? "Joker" : $"{cardSuit} {cardRank}";
}
