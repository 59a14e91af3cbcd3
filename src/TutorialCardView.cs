/*
 * Displays one tutorial card and tracks whether it is clickable and selected. Bind sets the
 * sprite, the joker marker and click handling. Clicks toggle selection only while the card is
 * clickable. The sorter's clickable, highlightCard and selected calls set that state from outside,
 * and selection shows only as a grey tint.
 */
using Rummy;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TutorialCardView : MonoBehaviour
{
    private Image _cardImage;
    private Button _button;
    [SerializeField] private GameObject jokerIcon;

    public Card Card { get; private set; }
    public string CardName { get; private set; }

    /// <summary>
    /// _clickable gates the click toggle and mirrors the image's raycastTarget.
    /// </summary>
    private bool _selected;
    private bool _clickable = true;

    private void Awake()
    {
        _cardImage = GetComponent<Image>();
        _button = GetComponent<Button>();
    }

    public void Bind(Card card, bool clickable = true)
    {
        _clickable = clickable;
        if (_cardImage)
        {
            _cardImage.raycastTarget = _clickable;
        }

        var jokerCard = RummyTutorialController.Instance.jokerCard;
 
        // The joker marker never shows on a joker itself. If the tutorial's joker card is a joker,
        // aces carry the marker; otherwise cards of the joker card's rank do. Example: with a 7 as
        // the joker card, every non-joker 7 shows it.
        jokerIcon.SetActive(!card.joker && ((jokerCard.joker && card.cardRank == CardRankEnum.ACE) || (!jokerCard.joker && card.cardRank == jokerCard.cardRank)));
        
        Card = card;
        _cardImage.enabled = true;
        _cardImage.sprite = card.image;

        if (_cardImage)
        {
            _button.onClick.RemoveAllListeners();
            _button.onClick.AddListener(() =>
            {
                if (!_clickable) return;
                _selected = !_selected;
                UpdateUI();
            });
        }

        // CardName is the sprite name, which the sorter's lookups compare against.
        CardName = card.image.name;
    }

    public void clickable(bool isclickable)
    {
        _clickable = isclickable;
        _cardImage.raycastTarget = _clickable;
    }

    public void highlightCard(bool isHighlight)
    {
        if (isHighlight)
        {
            // Highlighting needs an Outline on the same object; without one the call changes
            // nothing.
            if (_cardImage.GetComponent<Outline>())
            {
                _cardImage.GetComponent<Outline>().effectColor = Color.green;
                _cardImage.GetComponent<Outline>().effectDistance = new Vector2(5, -5);
            }
        }
        else
        {
            if (_cardImage.GetComponent<Outline>())
            {
                _cardImage.GetComponent<Outline>().effectColor = Color.black;
                _cardImage.GetComponent<Outline>().effectDistance = new Vector2(1, -1);
            }
            
            
        }
    }

    public void selected(bool isselected)
    {
        _selected = isselected;
        UpdateUI();
    }

    private void UpdateUI()
    {
        _cardImage.color = _selected ? Color.grey : Color.white;
    }
}
