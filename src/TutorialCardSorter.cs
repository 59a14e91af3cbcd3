/*
 * Builds and drives the tutorial hand. UpdateUI parses a '|'-separated string of card groups,
 * creates one group object per segment with a card view per card, records each group's label image
 * and text, and then labels the groups through CardGroupView. The flat myCardsList built there is
 * what SetCardEnable, SetCardHighlgit, SetCardSelected and the lookups scan. setSequenceLabel
 * indexes cardGroupViewLst, so a hand must be laid out before any of these calls. Awake publishes
 * the instance through the static Instance field for other tutorial code.
 */
using System.Linq;
using System.Collections.Generic;
using Rummy;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Entitas;


public class TutorialCardSorter : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null before any sorter has awoken and refers to the most
    /// recently awoken one after.
    /// </summary>
    public static TutorialCardSorter Instance;
    
    public Cards cardsConfig;
    public RummyConfigs rummyConfig;
    public GameObject cardGroupPrefab;
    public Image jokerCard;
    public TutorialCardView defaultCard;
    public GameObject moveCardPlaceObj;
    
    /// <summary>
    /// One entry per laid-out group, in the order of the '|' segments; setSequenceLabel addresses
    /// groups by this index.
    /// </summary>
    public List<tutorialCardContainer> cardGroupViewLst = new List<tutorialCardContainer>();
    
    /// <summary>
    /// Every card view in the hand across all groups, in layout order; it is rebuilt on each
    /// UpdateUI.
    /// </summary>
    public List<TutorialCardView> myCardsList = new List<TutorialCardView>();

    /// <summary>
    /// Pixel size given to each card view; a group's width is cardWidth times its card count.
    /// </summary>
    public int cardWidth = 130;
    public int cardHeight = 180;
    

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Both entry points rebuild the whole hand from scratch rather than patching the existing one.
    /// </summary>
    public void InitializeCards(string cardsString)    
    {
        UpdateUI(cardsString);
    }

    public void UpdateCards(string cardsString)
    {
        UpdateUI(cardsString);
    }
    

    private void UpdateUI(string cardGroupString)
    {
        // Both lists are emptied before the early return, so a blank string leaves nothing for the
        // Set* methods or lookups to act on.
        cardGroupViewLst.Clear();
        myCardsList.Clear();
        transform.Clear();

        if (string.IsNullOrWhiteSpace(cardGroupString))
        {
            return;
        }
        
        // Example: "A|B" gives two segments, each turned into a card list by cardsConfig.GetCards,
        // and so two groups.
        var cardGroups = cardGroupString.Split('|').Select(x => cardsConfig.GetCards(x)).ToList();

        var index = 1;
        foreach (var cards in cardGroups)
        {
            var cardGroup = Instantiate(cardGroupPrefab, transform, false);
            // Names run Group 1, Group 2 and so on, in segment order.
            cardGroup.name = $"Group {index++}";
            cardGroup.SetActive(true);

            addCardsInCardGroup(cardGroup, cards);

            tutorialCardContainer TutorialCardContainer = default(tutorialCardContainer);
            TutorialCardContainer.obj = cardGroup;
            // The label image and its text are found by the child paths Label/Label and
            // Label/Label/Text (TMP); if either path is missing, Find returns null and
            // GetComponent on it throws.
            TutorialCardContainer.imageBackground = cardGroup.transform.Find("Label/Label").GetComponent<Image>();
            TutorialCardContainer.textDescription = cardGroup.transform.Find("Label/Label/Text (TMP)").GetComponent<TextMeshProUGUI>();
            
            cardGroupViewLst.Add(TutorialCardContainer);
        }
       
        // Labels are set only after every group exists, because UpdateLabel needs all groups at
        // once to work out its flags.
        UpdateLabel(cardGroups);
        
    }

    private void addCardsInCardGroup(GameObject cardGroup, List<Card> cards)
    {
        foreach (var card in cards)
        {
            // Cards go under the group's Cards child, whose HorizontalLayoutGroup is enabled
            // afterwards to line them up.
            var cardView = Instantiate(defaultCard, cardGroup.transform.Find("Cards").transform, false);
            cardView.gameObject.SetActive(true);
            cardView.GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth, cardHeight);
            // Cards in the hand are bound non-clickable; SetCardEnable turns chosen ones back on.
            cardView.Bind(card, false);
            myCardsList.Add(cardView);
        }

        // Example: 4 cards at 130 by 180 give a 520 by 180 group.
        cardGroup.GetComponent<RectTransform>().sizeDelta = new Vector2(cardWidth * cards.Count, cardHeight);
        cardGroup.transform.Find("Cards").GetComponent<HorizontalLayoutGroup>().enabled = true;
    }
    
    private void UpdateLabel(IReadOnlyCollection<List<Card>> cards)
    {
        var jokerCard = cardsConfig.GetCard("Joker");
        // hasPureSequence is true when any group is a pure sequence, and hasTwoSequences also needs more
        // than one group to count as a sequence with the joker card. Example: a pure sequence with
        // sequenceCount 2 makes both true, and with sequenceCount 1 only hasPureSequence is true.
        var hasPureSequence = cards.Any(CardUtils.IsPureSequence);
        var sequenceCount = cards.Count(x => CardUtils.IsSequence(x, jokerCard));
        var hasTwoSequences = (hasPureSequence && sequenceCount > 1);

        // Only active children carrying a CardGroupView are relabelled, including nested ones.
        foreach (var cardGroup in transform.GetComponentsInChildren<CardGroupView>())
        {
            cardGroup.UpdateLabel(jokerCard, hasPureSequence, hasTwoSequences, false);
        }
    }


    /// <summary>
    /// Enables exactly the listed cards and disables every other; a blank string disables all.
    /// Membership uses List.Contains on Card, so matching follows Card equality, and a card that is
    /// listed twice or is not in the hand has no extra effect.
    /// </summary>
    public void SetCardEnable(string cardGroupString = "")
    {        

        if (string.IsNullOrWhiteSpace(cardGroupString))
        {            
            foreach (var cardView in myCardsList)
            {
                cardView.clickable(false);
            }
            return;
        }
        var cardList = cardsConfig.GetCards(cardGroupString).ToList();

        foreach (var cardView in myCardsList)
        {
            if (cardList.Contains(cardView.Card))
            {
                cardView.clickable(true);
            }
            else
            {
                cardView.clickable(false);
            }
        }
        return;
    }

    /// <summary>
    /// Same pattern as SetCardEnable, driving the outline highlight instead.
    /// </summary>
    public void SetCardHighlgit(string cardGroupString)
    {
        if (string.IsNullOrWhiteSpace(cardGroupString))
        {
            foreach (var cardView in myCardsList)
            {
                cardView.highlightCard(false);
            }
            return;
        }
        var cardList = cardsConfig.GetCards(cardGroupString).ToList();

        foreach (var cardView in myCardsList)
        {
            if (cardList.Contains(cardView.Card))
            {
                cardView.highlightCard(true);
            }
            else
            {
                cardView.highlightCard(false);
            }
        }
        return;
    }

    /// <summary>
    /// Same pattern again for the selected tint; a blank string clears every selection, just as
    /// deSelectedAllCards does.
    /// </summary>
    public void SetCardSelected(string cardGroupString)
    {
        if (string.IsNullOrWhiteSpace(cardGroupString))
        {
            foreach (var cardView in myCardsList)
            {
                cardView.selected(false);
            }
            return;
        }
        var cardList = cardsConfig.GetCards(cardGroupString).ToList();

        foreach (var cardView in myCardsList)
        {
            if (cardList.Contains(cardView.Card))
            {
                cardView.selected(true);
            }
            else
            {
                cardView.selected(false);
            }
        }
        return;
    }

    public void deSelectedAllCards()
    {
        foreach (var cardView in myCardsList)
        {
            cardView.selected(false);
        }
    }

    public Vector3 CardPositionToTake()
    {
        return moveCardPlaceObj.transform.position;
    }

    /// <summary>
    /// Lookups match on CardName, the sprite name set in Bind, and return the first match in layout
    /// order or null.
    /// </summary>
    public GameObject getMyCardObject(string cardString) 
    {
        foreach (var cardView in myCardsList)
        {
            if (cardView.CardName == cardString)
            {
                return cardView.gameObject;
            }
        }

        return null;
    }

    public TutorialCardView getMyCardView(string cardString)
    {
        foreach (var cardView in myCardsList)
        {
            if (cardView.CardName == cardString)
            {
                return cardView;
            }
        }

        return null;
    }

    public void setSequenceLabel(string cardGroupString)
    {

        if (string.IsNullOrWhiteSpace(cardGroupString))
        {
            foreach (var cardGroupView in cardGroupViewLst)
            {
                cardGroupView.textDescription.text = "";
                cardGroupView.imageBackground.color = rummyConfig.ColorValid;
            }
            return;
        }
        
        // Entries are comma-separated, one per group, and matched by position to cardGroupViewLst,
        // so there must not be more entries than groups; groups beyond the string's length keep
        // their labels. The checks run in order and by substring, so an entry containing both Pure
        // and Sequence is labelled Pure Seq.
        var cellLst = cardGroupString.Split(',').ToList();

        for (int i = 0; i < cellLst.Count; i++)
        {
            var cardGroupView = cardGroupViewLst[i];

            if (cellLst[i].Contains("Pure"))
            {
                cardGroupView.textDescription.text = "Pure Seq";
                cardGroupView.imageBackground.color = rummyConfig.ColorValid;
            }
            else if (cellLst[i].Contains("Sequence"))
            {
                cardGroupView.textDescription.text = "Sequence";
                cardGroupView.imageBackground.color = rummyConfig.ColorValid;
            }
            else if (cellLst[i].Contains("Set"))
            {
                cardGroupView.textDescription.text = "Set";
                cardGroupView.imageBackground.color = rummyConfig.ColorValid;
            }
            else
            {
                cardGroupView.textDescription.text = "Invalid";
                cardGroupView.imageBackground.color = rummyConfig.ColorInvalid;
            }

        }
    }
}
