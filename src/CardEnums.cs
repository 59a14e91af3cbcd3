/// <summary>
/// Ranks are numbered 0 to 12 from two up to ace, and the four suits are numbered 0 to 3.
/// </summary>
public enum CardRankEnum
{
    CARD_2 = 0,
    CARD_3 = 1,
    CARD_4 = 2,
    CARD_5 = 3,
    CARD_6 = 4,
    CARD_7 = 5,
    CARD_8 = 6,
    CARD_9 = 7,
    CARD_10 = 8,
    JACK = 9,
    QUEEN = 10,
    KING = 11,
    ACE = 12,
}

public enum CardSuitEnum
{
    CLUBS = 0,
    DIAMONDS = 1,
    HEARTS = 2,
    SPADES = 3,
}
