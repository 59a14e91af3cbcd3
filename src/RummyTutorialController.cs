/*
 * Runs a scripted 18-step rummy tutorial as a state machine keyed on currentTutorialStep.
 * stepChange raises the counter and starts the matching StepN coroutine, which sets up hints such
 * as a pointing hand, card highlights, info text and a yellow dialog, then either advances on its
 * own or waits for input. The public click handlers check the current step, so only the action
 * expected in that step moves things on, often through a step-specific sub-process that counts
 * taps in cardClickCount. Each change to the player's hand is a fixed layout string passed to
 * TutorialCardSorter.Instance.InitializeCards with one label per group, usually inside a DOTween
 * completion callback so the hand is rebuilt only after a 0.5 s card flight ends. Steps 2, 3, 15
 * and 16 take the discard pile card, 7 and 13 discard, 8 and 14 play an opponent turn, 9 and 10
 * draw from the closed deck, and 18 declares and opens GameCompleteDialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

/// <summary>
/// Lives on one scene object and publishes itself through the static Instance in Awake; Start
/// begins the flow and the public On...Click methods are the only entry points for input.
/// </summary>
public class RummyTutorialController : MonoBehaviour
{
    public static RummyTutorialController Instance;

    /// <summary>
    /// Seat slots in display order; index 0 is the local player and Step1 always shows it, while
    /// the other seats are shown only when listed in otherPlayersIndex.
    /// </summary>
    public List<userDetail> playerPlace = new List<userDetail>();

    /// <summary>
    /// FormerlySerializedAs keeps inspector values that were saved under the name otherPlayerPlace.
    /// Entries are indexes into playerPlace, and the first entry is the seat that plays the
    /// opponent turns in steps 8 and 14, so the list must not be empty.
    /// </summary>
    [FormerlySerializedAs("otherPlayerPlace")]
    public List<int> otherPlayersIndex;
    /// <summary>
    /// Read by ShowInfoPanel at index currentTutorialStep - 1, so entry 0 belongs to step 1 and
    /// entry 3 belongs to step 4.
    /// </summary>
    public List<string> stepInfoMessage = new List<string>();
    /// <summary>
    /// Consumed strictly in order, one entry per ShowNextButton(true) call; steps 4, 6, 12 and 17
    /// each take one, so a full run needs four entries.
    /// </summary>
    public List<yellowDialogMessages> lstOfYellowDialogMessage = new List<yellowDialogMessages>();
    /// <summary>
    /// Hand layout passed to InitializeCards in step 1, written in the same format as the literal
    /// layouts below: groups separated by '|' and cards by ','.
    /// </summary>
    public string initialOwnCard = "";
    /// <summary>
    /// Start overwrites this with 0, so the inspector value does not change where the tutorial
    /// begins.
    /// </summary>
    public int currentTutorialStep = 1;

    //=============Info Panel================
    public GameObject infoPanel;
    public TextMeshProUGUI infoText;

    //======================================
    public GameObject DiscardPileObj;
    public GameObject HandObj;

    [SerializeField] private Button btnDrop;
    [SerializeField] private Button btnDiscard;
    [SerializeField] private Button btnDeclare;
    [SerializeField] private Button btnGroup;
    [SerializeField] private Button btnConfirm;
    [SerializeField] private GameObject btnNext;

    [SerializeField] private GameObject YellowDialog;
    [SerializeField] private TextMeshProUGUI YellowDialogTitle;
    [SerializeField] private Text YellowDialogMessageText;

    //=================================
    public string jokerCardStr;
    /// <summary>
    /// Given its rank and suit in Start; the joker shown on screen is looked up separately from
    /// jokerCardStr in Step1.
    /// </summary>
    public Card jokerCard;
    [SerializeField] private Image jokerCardImage;
    [SerializeField] private Image cardImage;
    [SerializeField] private GameObject jokerIcon;

    public TutorialCardView selectedCards;
    /// <summary>
    /// The card currently face up on the discard pile; DiscardPileSet and otherUserCardMoveToPile
    /// replace it, and steps 3 and 16 fly this card into the hand.
    /// </summary>
    public Card currentDiscardPile;
    public Card currentJokerCard;


    //=================================

    private string JokerCardString = "Joker";
    private float WaitTime_1 = 1.0f;
    private float WaitTime_point2 = 0.2f;
    private float WaitTime_2 = 2f;
    private float WaitTime_5 = 5f;
    private float WaitTime_10 = 10f;
    public GameObject GameCompleteDialog;
    /// <summary>
    /// Counts card taps within the current step for the sub-processes; stepChange resets it to 0.
    /// </summary>
    private int cardClickCount;
    /// <summary>
    /// Index of the next yellow dialog entry; it is never reset, so each entry is shown once per
    /// scene load.
    /// </summary>
    private int yellowDialogCount;
    /// <summary>
    /// Holds the most recent flying card created by moveCardtoMyCards or moveCardtoCenter.
    /// </summary>
    public TutorialCardView cardView;
    /// <summary>
    /// Face-down closed-deck image; it is the click target in step 9 and the template cloned for
    /// face-down cards in flight.
    /// </summary>
    public GameObject backCard;

    private void Awake()
    {
        // Assigned in Awake so other scripts can reach the controller before any Start runs; a
        // second instance would replace the first.
        Instance = this;
    }

    private void Start()
    {
        currentTutorialStep = 0;
        jokerCard.cardRank = CardRankEnum.CARD_7;
        jokerCard.cardSuit = CardSuitEnum.HEARTS;
        // The first stepChange turns 0 into 1 and starts Step1.
        stepChange();
    }

    private void stepChange()
    {
        // Every transition passes through here: the counter rises by one and the previous step's
        // hints are cleared before the new coroutine starts.
        currentTutorialStep++;
        cardClickCount = 0;
        Debug.LogError("StepChange ===> " + currentTutorialStep);
        // HideInfoPanel also closes the yellow dialog through ShowNextButton(false).
        HideInfoPanel();
        HideHandAnimation();
        // Calls deSelectedAllCards and then SetCardEnable with no filter, so each step starts from
        // the sorter's default card state before it narrows input to one card.
        TutorialCardSorter.Instance.deSelectedAllCards();
        TutorialCardSorter.Instance.SetCardEnable();
        // StartCoroutine runs a step up to its first yield at once, so a step that calls
        // ShowButton() before yielding hides the previous step's buttons in the same frame. Values
        // past 18 start nothing.
        switch (currentTutorialStep)
        {
            case 1:
                StartCoroutine(Step1());
                break;

            case 2:
                StartCoroutine(Step2());
                break;
            case 3:
                StartCoroutine(Step3());
                break;
            case 4:
                StartCoroutine(Step4());
                break;
            case 5:
                StartCoroutine(Step5());
                break;
            case 6:
                StartCoroutine(Step6());
                break;
            case 7:
                StartCoroutine(Step7());
                break;
            case 8:
                StartCoroutine(Step8());
                break;
            case 9:
                StartCoroutine(Step9());
                break;
            case 10:
                StartCoroutine(Step10());
                break;
            case 11:
                StartCoroutine(Step11());
                break;
            case 12:
                StartCoroutine(Step12());
                break;
            case 13:
                StartCoroutine(Step13());
                break;
            case 14:
                StartCoroutine(Step14());
                break;
            case 15:
                StartCoroutine(Step15());
                break;
            case 16:
                StartCoroutine(Step16());
                break;
            case 17:
                StartCoroutine(Step17());
                break;
            case 18:
                StartCoroutine(Step18());
                break;
            default:
                break;
        }
    }

    #region STEP_PROCESS

    /// <summary>
    /// step 1 :
    /// >> Player arrangement
    /// >> Card distribution
    /// >> Joker setting up
    /// >> Discard pile set up
    /// >> Information setup
    /// >> slow introduction
    /// </summary>
    IEnumerator Step1()
    {
        // Called with no arguments, this hides all five action buttons and the hand.
        ShowButton();
        // The discard pile image ignores clicks while seats are set up; DiscardPileSet turns
        // raycasts back on about a second later.
        cardImage.raycastTarget = false;
        for (int i = 0; i < playerPlace.Count; i++)
        {
            // Example: with otherPlayersIndex {3}, seats 0 and 3 are shown and every other seat is
            // hidden.
            if (i == 0 || otherPlayersIndex.Contains(i))
            {
                playerPlace[i].obj.SetActive(true);
                if (i == 0)
                {
                    playerPlace[i].nameTxt.text = ProfileData.DisplayName;
                    playerPlace[i].chipsTxt.text = ProfileData.TotalWalletAmount + "";
                }
                else
                {
                    playerPlace[i].nameTxt.text = playerPlace[i].userName;
                    playerPlace[i].chipsTxt.text = "";
                }
            }
            else
            {
                playerPlace[i].obj.SetActive(false);
            }
        }

        yield return new WaitForSeconds(WaitTime_1);

        // The 1 s pause lets the seats appear before cards are dealt; after the 5 s info pause
        // below, the step advances with no input.
        ownCardDistribute();
        DiscardPileSet("SPADES ACE");
        JokerCardSet(jokerCardStr);
        ShowInfoPanel();
        yield return new WaitForSeconds(WaitTime_5);
        stepChange();
    }

    //===========================================

    IEnumerator Step2()
    {
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        cardImage.raycastTarget = true;
        // The step then waits for OnDiscardPileClick, which turns off the pile's raycasts and
        // advances to step 3.
        HandAnimationShow(DiscardPileObj.transform, true);
        // The outline is optional; without one the pile is marked only by the hand.
        if (cardImage.GetComponent<Outline>())
        {
            cardImage.GetComponent<Outline>().enabled = true;
        }

        HighlightCard(cardImage.gameObject);
        yield return new WaitForSeconds(WaitTime_5);
    }

    //===========================================

    IEnumerator Step3()
    {
        HideHandAnimation();
        resetHighlightCard(cardImage.gameObject);
        // Flies the pile card into the hand; the completion callback rebuilds the hand with the
        // ace of spades in it.
        moveCardtoMyCards(currentDiscardPile);
        // The 1 s wait outlasts the 0.5 s flight, so the SPADES_ACE lookup below runs after the
        // callback has rebuilt the hand with the ace.
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        // Object lookups use the underscore spelling of a card, while SetCardEnable,
        // SetCardHighlgit and SetCardSelected take the space-separated spelling; a new step must
        // keep both forms.
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("SPADES_ACE");
        HandAnimationShow(cardObj.transform, true);
        // Only the ace accepts taps, while all three cards of the run stay highlighted.
        TutorialCardSorter.Instance.SetCardEnable("SPADES ACE");
        TutorialCardSorter.Instance.SetCardHighlgit("SPADES ACE,SPADES CARD_2,SPADES CARD_3");
    }

    /// <summary>
    /// Driven by OnCardClick in step 3. Tap 1 selects the ace and points at the 2, tap 2 adds the 2
    /// and points at the 3, and tap 3 selects all three and shows Group. A fourth or later tap only
    /// hides the hand.
    /// </summary>
    IEnumerator step3SubProcess()
    {
        cardClickCount++;
        HideHandAnimation();
        if (cardClickCount == 1)
        {
            // Each tap passes the full list of cards chosen so far rather than one new card.
            SetCardSelected("SPADES ACE");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("SPADES_CARD_2");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("SPADES CARD_2");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES ACE,SPADES CARD_2,SPADES CARD_3");
        }
        else if (cardClickCount == 2)
        {
            SetCardSelected("SPADES ACE,SPADES CARD_2");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("SPADES_CARD_3");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("SPADES CARD_3");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES ACE,SPADES CARD_2,SPADES CARD_3");
        }
        else if (cardClickCount == 3)
        {
            // ShowButton also moves the hand onto the Group button, so no card hint follows here.
            ShowButton("Group");
            TutorialCardSorter.Instance.SetCardEnable();
            SetCardSelected("SPADES ACE,SPADES CARD_2,SPADES CARD_3");
            // The full selection and highlight are applied again after 0.2 s.
            yield return new WaitForSeconds(WaitTime_point2);
            SetCardSelected("SPADES ACE,SPADES CARD_2,SPADES CARD_3");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES ACE,SPADES CARD_2,SPADES CARD_3");
        }
    }

    /// <summary>
    /// Reached from OnGroupClick; it pauses on the grouped hand and waits for OnNextButtonClick.
    /// </summary>
    IEnumerator Step4()
    {
        // Hides the Group button that OnGroupClick left visible.
        ShowButton();
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        ShowNextButton();
    }

    //===========================================

    IEnumerator Step5()
    {
        yield return new WaitForSeconds(WaitTime_1);
        // Taps run in the order 8 of spades, 7 of clubs, 10 of spades, jack of spades, and
        // step5SubProcess handles each one.
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("SPADES_CARD_8");
        HandAnimationShow(cardObj.transform, true);
        TutorialCardSorter.Instance.SetCardEnable("SPADES CARD_8");
        TutorialCardSorter.Instance.SetCardHighlgit("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
    }

    /// <summary>
    /// Same pattern as step3SubProcess but with four taps: taps 1 to 3 each select the cards so far
    /// and point at the next card, and tap 4 selects all four and shows Group.
    /// </summary>
    IEnumerator step5SubProcess()
    {
        cardClickCount++;
        HideHandAnimation();
        if (cardClickCount == 1)
        {
            SetCardSelected("SPADES CARD_8");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("CLUBS_CARD_7");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("CLUBS CARD_7");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
        }
        else if (cardClickCount == 2)
        {
            SetCardSelected("SPADES CARD_8,CLUBS CARD_7");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("SPADES_CARD_10");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("SPADES CARD_10");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
        }
        else if (cardClickCount == 3)
        {
            SetCardSelected("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("SPADES_JACK");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("SPADES JACK");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
        }
        else if (cardClickCount == 4)
        {
            ShowButton("Group");
            TutorialCardSorter.Instance.SetCardEnable();
            SetCardSelected("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
            yield return new WaitForSeconds(WaitTime_point2);
            SetCardSelected("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
            TutorialCardSorter.Instance.SetCardHighlgit("SPADES CARD_8,CLUBS CARD_7,SPADES CARD_10,SPADES JACK");
        }
    }

    IEnumerator Step6()
    {
        // Same pause as Step4; the second yellow dialog entry appears here.
        ShowButton();
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        ShowNextButton();
    }

    //============================================

    IEnumerator Step7()
    {
        yield return new WaitForSeconds(WaitTime_1);
        // Only the 2 of hearts is enabled; tapping it runs step7SubProcess, which offers the
        // Discard button.
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("HEARTS_CARD_2");
        HandAnimationShow(cardObj.transform, true);
        TutorialCardSorter.Instance.SetCardEnable("HEARTS CARD_2");
        TutorialCardSorter.Instance.SetCardHighlgit("HEARTS CARD_2");
    }

    /// <summary>
    /// Reached through OnDiscardPileClick in step 7; the flight's completion callback in
    /// moveCardtoCenter puts the 2 of hearts on the pile and advances to step 8.
    /// </summary>
    void onDiscardCardForStep7()
    {
        HideHandAnimation();
        HideInfoPanel();
        var cardObj = TutorialCardSorter.Instance.getMyCardView("HEARTS_CARD_2");
        moveCardtoCenter(cardObj);
        TutorialCardSorter.Instance.SetCardHighlgit("");
    }

    /// <summary>
    /// Has no tap counter, so every tap on the 2 of hearts repeats the same selection and button
    /// setup.
    /// </summary>
    void step7SubProcess()
    {
        TutorialCardSorter.Instance.SetCardEnable();
        TutorialCardSorter.Instance.SetCardHighlgit("");
        HideHandAnimation();
        SetCardSelected("HEARTS CARD_2");
        ShowButton("Discard");
    }

    //=============================================

    IEnumerator Step8()
    {
        // Plays the opponent's turn with no input: a face-down card flies to their seat, and 5 s
        // later the queen of clubs flies from that seat to the pile. The landing callback then
        // advances to step 9.
        ShowButton();
        yield return new WaitForSeconds(WaitTime_1);
        otherUserCardMoveToPlayer();
        yield return new WaitForSeconds(WaitTime_5);
        otherUserCardMoveToPile(playerPlace[otherPlayersIndex[0]].obj.gameObject, "CLUBS QUEEN");
    }

    //=======================================

    IEnumerator Step9()
    {
        // Points at the closed deck; OnCloseCardClick advances only while the step is 9.
        HandAnimationShow(backCard.transform, true);
        yield return new WaitForSeconds(WaitTime_1);
        // The green outline is added 1 s after the hand appears, and nothing changes if backCard
        // has no Outline.
        HighlightCard(backCard);
    }

    IEnumerator Step10()
    {
        // The step advances from this flight's completion callback, not from the coroutine.
        moveCloseCardToMyCars();
        yield return null;
    }

    //========================================

    IEnumerator Step11()
    {
        yield return new WaitForSeconds(WaitTime_1);
        // Taps on the three kings go through step11SubProcess; the king of clubs is the card drawn
        // in step 10.
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("HEARTS_KING");
        HandAnimationShow(cardObj.transform, true);
        TutorialCardSorter.Instance.SetCardEnable("HEARTS KING");
        TutorialCardSorter.Instance.SetCardHighlgit("HEARTS KING,DIAMONDS KING,CLUBS KING");
    }

    /// <summary>
    /// Same three-tap pattern as step3SubProcess, for the kings of hearts, diamonds and clubs.
    /// </summary>
    IEnumerator step11SubProcess()
    {
        cardClickCount++;
        HideHandAnimation();
        if (cardClickCount == 1)
        {
            SetCardSelected("HEARTS KING");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("DIAMONDS_KING");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("DIAMONDS KING");
            TutorialCardSorter.Instance.SetCardHighlgit("HEARTS KING,DIAMONDS KING,CLUBS KING");
        }
        else if (cardClickCount == 2)
        {
            SetCardSelected("HEARTS KING,DIAMONDS KING");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("CLUBS_KING");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("CLUBS KING");
            TutorialCardSorter.Instance.SetCardHighlgit("HEARTS KING,DIAMONDS KING,CLUBS KING");
        }
        else if (cardClickCount == 3)
        {
            ShowButton("Group");
            TutorialCardSorter.Instance.SetCardEnable();
            SetCardSelected("HEARTS KING,DIAMONDS KING, CLUBS KING");
            yield return new WaitForSeconds(WaitTime_point2);
            SetCardSelected("HEARTS KING,DIAMONDS KING, CLUBS KING");
            TutorialCardSorter.Instance.SetCardHighlgit("HEARTS KING,DIAMONDS KING,CLUBS KING");
        }
    }

    IEnumerator Step12()
    {
        ShowButton();
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        ShowNextButton();
    }

    //=================================================

    IEnumerator Step13()
    {
        // Two 1 s waits, so the hint appears 2 s after the step starts.
        yield return new WaitForSeconds(WaitTime_1);
        yield return new WaitForSeconds(WaitTime_1);
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("HEARTS_CARD_5");
        HandAnimationShow(cardObj.transform, true);
        TutorialCardSorter.Instance.SetCardEnable("HEARTS CARD_5");
        TutorialCardSorter.Instance.SetCardHighlgit("HEARTS CARD_5");
    }

    /// <summary>
    /// Only the first tap does anything: it selects the 5 of hearts and offers the Discard button.
    /// </summary>
    void step13SubProcess()
    {
        cardClickCount++;
        HideHandAnimation();
        if (cardClickCount == 1)
        {
            TutorialCardSorter.Instance.SetCardEnable();
            TutorialCardSorter.Instance.SetCardHighlgit("");
            HideHandAnimation();
            SetCardSelected("HEARTS CARD_5");
            ShowButton("Discard");
        }
    }

    /// <summary>
    /// Called from OnDiscardPileClick in step 13; moveCardtoCenter's callback then puts the 5 of
    /// hearts on the pile and advances to step 14.
    /// </summary>
    void onDiscardCardForStep13()
    {
        HideHandAnimation();
        HideInfoPanel();
        var cardObj = TutorialCardSorter.Instance.getMyCardView("HEARTS_CARD_5");
        moveCardtoCenter(cardObj);
    }


    IEnumerator Step14()
    {
        // Same opponent turn as Step8; this one ends with the 10 of clubs on the pile and a move
        // to step 15.
        ShowButton();
        yield return new WaitForSeconds(WaitTime_1);
        otherUserCardMoveToPlayer();
        yield return new WaitForSeconds(WaitTime_5);
        otherUserCardMoveToPile(playerPlace[otherPlayersIndex[0]].obj.gameObject, "CLUBS CARD_10");
    }

    IEnumerator Step15()
    {
        // Same setup as Step2; a pile click in this step disables the pile's raycasts and advances
        // to step 16.
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        HandAnimationShow(DiscardPileObj.transform, true);
        if (cardImage.GetComponent<Outline>())
        {
            cardImage.GetComponent<Outline>().enabled = true;
        }

        HighlightCard(cardImage.gameObject);
    }

    IEnumerator Step16()
    {
        HideHandAnimation();
        resetHighlightCard(cardImage.gameObject);
        // Flies in the 10 of clubs that the opponent discarded in step 14; as in Step3, the 1 s
        // wait outlasts the 0.5 s flight.
        moveCardtoMyCards(currentDiscardPile);
        yield return new WaitForSeconds(WaitTime_1);
        ShowInfoPanel();
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("DIAMONDS_CARD_10");
        HandAnimationShow(cardObj.transform, true);
        TutorialCardSorter.Instance.SetCardEnable("DIAMONDS CARD_10");
        TutorialCardSorter.Instance.SetCardHighlgit("DIAMONDS CARD_10,HEARTS CARD_10,CLUBS CARD_10");
    }

    /// <summary>
    /// Three-tap pattern for the 10s of diamonds, hearts and clubs, ending with the Group button.
    /// </summary>
    IEnumerator step16SubProcess()
    {
        cardClickCount++;
        HideHandAnimation();
        if (cardClickCount == 1)
        {
            SetCardSelected("DIAMONDS CARD_10");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("HEARTS_CARD_10");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("HEARTS CARD_10");
            TutorialCardSorter.Instance.SetCardHighlgit("DIAMONDS CARD_10,HEARTS CARD_10,CLUBS CARD_10");
        }
        else if (cardClickCount == 2)
        {
            SetCardSelected("DIAMONDS CARD_10,HEARTS CARD_10");

            var cardObj = TutorialCardSorter.Instance.getMyCardObject("CLUBS_CARD_10");
            HandAnimationShow(cardObj.transform, true);
            TutorialCardSorter.Instance.SetCardEnable("CLUBS CARD_10");
            TutorialCardSorter.Instance.SetCardHighlgit("DIAMONDS CARD_10,HEARTS CARD_10,CLUBS CARD_10");
        }
        else if (cardClickCount == 3)
        {
            ShowButton("Group");
            TutorialCardSorter.Instance.SetCardEnable();
            SetCardSelected("DIAMONDS CARD_10,HEARTS CARD_10, CLUBS CARD_10");
            yield return new WaitForSeconds(WaitTime_point2);
            SetCardSelected("DIAMONDS CARD_10,HEARTS CARD_10, CLUBS CARD_10");
            TutorialCardSorter.Instance.SetCardHighlgit("DIAMONDS CARD_10,HEARTS CARD_10,CLUBS CARD_10");
        }
    }

    IEnumerator Step17()
    {
        ShowButton();
        // Waits a single frame instead of 1 s before showing the info panel and the last yellow
        // dialog entry.
        yield return null;
        ShowInfoPanel();
        ShowNextButton();
    }

    //==================================================

    IEnumerator Step18()
    {
        yield return new WaitForSeconds(WaitTime_1);
        // Last hint: tapping the 2 of clubs runs step18SubProcess, which offers Declare.
        GameObject cardObj = TutorialCardSorter.Instance.getMyCardObject("CLUBS_CARD_2");
        HandAnimationShow(cardObj.transform, true);
        TutorialCardSorter.Instance.SetCardEnable("CLUBS CARD_2");
        TutorialCardSorter.Instance.SetCardHighlgit("CLUBS CARD_2");
    }

    /// <summary>
    /// Works like step7SubProcess but shows the Declare button.
    /// </summary>
    void step18SubProcess()
    {
        TutorialCardSorter.Instance.SetCardEnable();
        HideHandAnimation();
        SetCardSelected("CLUBS CARD_2");
        ShowButton("Declare");
        TutorialCardSorter.Instance.SetCardHighlgit("");
    }

    /// <summary>
    /// This flight ends in moveCardtoCenter's step 18 branch, which opens GameCompleteDialog
    /// without calling stepChange, so the tutorial stops at step 18.
    /// </summary>
    void onDiscardCardForStep18()
    {
        HideHandAnimation();
        var cardObj = TutorialCardSorter.Instance.getMyCardView("CLUBS_CARD_2");
        moveCardtoCenter(cardObj);
    }

    #endregion

    #region HELPING_METHODS

    private void ownCardDistribute()
    {
        // Returns early when no sorter exists and leaves the hand empty.
        if (!TutorialCardSorter.Instance)
        {
            return;
        }

        TutorialCardSorter.Instance.InitializeCards(initialOwnCard);
        TutorialCardSorter.Instance.setSequenceLabel("-,-,-,-");
    }

    private void DiscardPileSet(string cardString)
    {
        // Looks the card up in cardsConfig by its "SUIT RANK" string, clears the joker flag on the
        // result, shows its sprite and makes the pile clickable again.
        currentDiscardPile = TutorialCardSorter.Instance.cardsConfig.GetCard(cardString);
        cardImage.enabled = true;
        currentDiscardPile.joker = false;
        cardImage.sprite = currentDiscardPile.image;
        cardImage.raycastTarget = true;
        jokerIcon.SetActive(false);
    }

    private void JokerCardSet(string cardString)
    {
        // Same lookup as DiscardPileSet, used here for the face-up joker indicator.
        currentJokerCard = TutorialCardSorter.Instance.cardsConfig.GetCard(cardString);
        jokerCardImage.enabled = true;
        jokerCardImage.sprite = currentJokerCard.image;
        jokerCardImage.raycastTarget = true;
        jokerIcon.SetActive(false);
    }

    void ShowInfoPanel()
    {
        // Only the upper bound is checked: with four messages, step 4 shows stepInfoMessage[3] and
        // step 5 shows nothing.
        if (currentTutorialStep <= stepInfoMessage.Count)
        {
            infoPanel.SetActive(true);
            infoText.text = stepInfoMessage[currentTutorialStep - 1];
        }
    }

    /// <summary>
    /// Passing false only hides the dialog and leaves the counter alone. Passing true fills the
    /// dialog from the entry at yellowDialogCount, which must exist, and then moves the counter on.
    /// </summary>
    void ShowNextButton(bool isShow = true)
    {
        if (isShow)
        {
            YellowDialogTitle.text = lstOfYellowDialogMessage[yellowDialogCount].TitleString;
            YellowDialogMessageText.text = lstOfYellowDialogMessage[yellowDialogCount].DetailString;
            yellowDialogCount++;
        }

        YellowDialog.SetActive(isShow);
    }

    /// <summary>
    /// Reparents the hand under the target so it follows it, placed 20 units below; for buttons it
    /// also shifts 120 units left. A null target only hides the hand.
    /// </summary>
    void HandAnimationShow(Transform parentObj, bool isShow = true, bool isButtonHighlight = false)
    {
        if (parentObj != null)
        {
            HandObj.transform.SetParent(parentObj);
            HandObj.SetActive(isShow);
            HandObj.transform.localPosition = new Vector3(0, -20, 0);
            HandObj.transform.localScale = Vector3.one;
            if (isButtonHighlight)
                HandObj.transform.localPosition = new Vector3(-120, -20, 0);
        }
        else
        {
            HandObj.SetActive(false);
        }
    }

    void HideHandAnimation()
    {
        // Moves the hand back under the info panel's parent so it stops following the card or
        // button it was pointing at.
        HandObj.transform.SetParent(infoPanel.transform.parent);
        HandObj.SetActive(false);
    }

    void HideInfoPanel()
    {
        ShowNextButton(false);
        infoPanel.SetActive(false);
    }

    void HighlightCard(GameObject cardObj)
    {
        // Sets a thick green outline at offset (5,-5); resetHighlightCard restores a thin black
        // one at (1,-1). Objects without an Outline are left unchanged.
        if (!cardObj.GetComponent<Outline>()) return;
        cardObj.GetComponent<Outline>().effectColor = Color.green;
        cardObj.GetComponent<Outline>().effectDistance = new Vector2(5, -5);
    }

    void resetHighlightCard(GameObject cardObj)
    {
        if (!cardObj.GetComponent<Outline>()) return;
        cardObj.GetComponent<Outline>().effectColor = Color.black;
        cardObj.GetComponent<Outline>().effectDistance = new Vector2(1, -1);
    }

    #endregion

    #region CLICK_EVENT

    public void OnDiscardPileClick()
    {
        // ShowButton() runs first, so a pile click hides every action button and the hand in any
        // step. Steps 2 and 15 take the pile card, steps 7 and 13 discard, and other steps do
        // nothing more.
        ShowButton();
        switch (currentTutorialStep)
        {
            case 2:
                // Blocks further pile clicks until DiscardPileSet enables them again.
                cardImage.raycastTarget = false;
                stepChange();
                break;

            case 7:
                onDiscardCardForStep7();
                break;
            case 13:
                onDiscardCardForStep13();
                break;

            case 15:
                cardImage.raycastTarget = false;
                stepChange();
                break;
            default:
                break;
        }
    }

    public void OnCloseCardClick()
    {
        // Only step 9 reacts; the draw from the closed deck then happens in Step10.
        if (currentTutorialStep == 9)
        {
            resetHighlightCard(backCard);
            stepChange();
        }
    }

    public void OnDropClick()
    {
    }

    public void OnDeclareClick()
    {
        // Does not check the step; it always flies the 2 of clubs to the pile.
        onDiscardCardForStep18();
    }

    public void OnConformClick()
    {
        // Opens the completion dialog directly, whatever the current step is.
        GameCompleteDialog.SetActive(true);
    }

    public void OnCardClick()
    {
        // Routes a hand-card tap to the sub-process for the current step; the coroutine versions
        // are the ones that wait 0.2 s after their final tap. Taps in other steps are ignored.
        if (currentTutorialStep == 3)
        {
            StartCoroutine(step3SubProcess());
        }
        else if (currentTutorialStep == 5)
        {
            StartCoroutine(step5SubProcess());
        }
        else if (currentTutorialStep == 7)
        {
            step7SubProcess();
        }
        else if (currentTutorialStep == 11)
        {
            StartCoroutine(step11SubProcess());
        }
        else if (currentTutorialStep == 13)
        {
            step13SubProcess();
        }
        else if (currentTutorialStep == 16)
        {
            StartCoroutine(step16SubProcess());
        }
        else if (currentTutorialStep == 18)
        {
            step18SubProcess();
        }
    }

    public void OnNextButtonClick()
    {
        // Advances steps 4, 6, 12 and 17, the steps that wait on the yellow dialog.
        ShowNextButton(false);
        stepChange();
    }

    void moveCardtoMyCards(Card card)
    {
        // Spawns a copy of the card at the discard pile and tweens it to the hand's take position
        // in 0.5 s. On arrival the copy is destroyed and the hand is rebuilt from a layout chosen
        // by step; any step other than 3 or 16 passes empty strings. This method does not advance
        // the step.
        var cardsPrefab = TutorialCardSorter.Instance.defaultCard;
        cardView = Instantiate(cardsPrefab, DiscardPileObj.transform, false);
        cardView.gameObject.SetActive(true);
        cardView.Bind(card);
        var cardViewObject = cardView.gameObject;
        var from = DiscardPileObj.transform;
        // The take position is read once before the flight starts, so the tween aims at where the
        // hand was at that moment.
        var destination = TutorialCardSorter.Instance.CardPositionToTake();
        cardViewObject.transform.position = from.position;
        cardViewObject.transform.DOMove(destination, 0.5f).OnComplete(() =>
        {
            HideHandAnimation();
            Destroy(cardViewObject);
            // The rebuild runs only if the sorter still exists when the tween ends.
            if (TutorialCardSorter.Instance)
            {
                string cardsString = "";
                string sequenceLabels = "";
                if (currentTutorialStep == 3)
                {
                    // The ace is placed at the end of the clubs group so the next hint can point
                    // at it; the four groups match the four '-' labels.
                    cardsString =
                        "SPADES CARD_2,SPADES CARD_3,SPADES CARD_8,SPADES CARD_10,SPADES JACK|HEARTS CARD_2,HEARTS CARD_5,HEARTS CARD_10,HEARTS KING|DIAMONDS CARD_10, DIAMONDS KING|CLUBS CARD_2,CLUBS CARD_7, SPADES ACE";
                    sequenceLabels = "-,-,-,-";
                }
                else if (currentTutorialStep == 16)
                {
                    // Five groups with five labels; the new 10 of clubs shares the last group with
                    // the 10 of hearts.
                    cardsString =
                        "SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK|HEARTS KING , DIAMONDS KING, CLUBS KING | DIAMONDS CARD_10,CLUBS CARD_2| HEARTS CARD_10,CLUBS CARD_10";
                    sequenceLabels = "Pure,Sequence,Set,-,-";
                }

                TutorialCardSorter.Instance.InitializeCards(cardsString);
                TutorialCardSorter.Instance.setSequenceLabel(sequenceLabels);
            }
        });
    }

    void moveCardtoCenter(TutorialCardView card)
    {
        // Spawns a copy of the hand card as its child and tweens it to the pile in 0.5 s. On
        // arrival, steps 7 and 13 put the card on the pile, rebuild the hand without it and
        // advance, while step 18 opens GameCompleteDialog and stops.
        var cardsPrefab = TutorialCardSorter.Instance.defaultCard;
        cardView = Instantiate(cardsPrefab, card.gameObject.transform, false);
        cardView.gameObject.SetActive(true);
        cardView.Bind(card.Card);
        var cardViewObject = cardView.gameObject;
        var destination = DiscardPileObj.transform.position;
        // Local zero places the copy exactly on the hand card before it moves.
        cardViewObject.transform.localPosition = new Vector3(0, 0, 0);
        cardViewObject.transform.DOMove(destination, 0.5f).OnComplete(() =>
        {
            HideHandAnimation();
            if (TutorialCardSorter.Instance)
            {
                string cardsString = "";
                string sequenceLabels = "";
                if (currentTutorialStep == 7)
                {
                    DiscardPileSet("HEARTS CARD_2");
                    cardsString =
                        "HEARTS CARD_5, HEARTS CARD_10,HEARTS KING | DIAMONDS CARD_10,DIAMONDS KING | SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK |CLUBS CARD_2";
                    sequenceLabels = "-,-,Pure,Sequence,-";
                }
                else if (currentTutorialStep == 13)
                {
                    cardsString =
                        "SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK|HEARTS KING , DIAMONDS KING, CLUBS KING | DIAMONDS CARD_10,CLUBS CARD_2 | HEARTS CARD_10";
                    sequenceLabels = "Pure,Sequence,Set,-,-";
                    DiscardPileSet("HEARTS CARD_5");
                }
                else if (currentTutorialStep == 18)
                {
                    GameCompleteDialog.gameObject.SetActive(true);
                }

                // Step 18 skips the rebuild and stepChange, so the completion dialog is the final
                // state.
                if (currentTutorialStep != 18)
                {
                    TutorialCardSorter.Instance.InitializeCards(cardsString);
                    TutorialCardSorter.Instance.setSequenceLabel(sequenceLabels);
                    stepChange();
                }
            }
        });
    }

    void moveCloseCardToMyCars()
    {
        // Clones backCard under itself, flies the clone to the hand's take position and destroys
        // it. The hand is then rebuilt with the king of clubs added to the last group, and the
        // step advances to 11.
        var cardsPrefab = TutorialCardSorter.Instance.defaultCard;
        var cardViewTemp = Instantiate(backCard, backCard.transform, false);
        cardViewTemp.gameObject.SetActive(true);
        var destination = TutorialCardSorter.Instance.CardPositionToTake();
        cardViewTemp.transform.position = backCard.transform.position;
        cardViewTemp.transform.DOMove(destination, 0.5f).OnComplete(() =>
        {
            Destroy(cardViewTemp);
            string cardsString =
                "HEARTS CARD_5, HEARTS CARD_10,HEARTS KING | DIAMONDS CARD_10,DIAMONDS KING | SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK |CLUBS CARD_2,CLUBS KING";
            TutorialCardSorter.Instance.InitializeCards(cardsString);
            TutorialCardSorter.Instance.setSequenceLabel("-,-,Pure,Sequence,-");
            stepChange();
        });
    }

    public void OnGroupClick()
    {
        // Each grouping step replaces the whole hand with its grouped layout and moves on. For
        // example, in step 3 the ace, 2 and 3 of spades become the fifth group and the fifth label
        // reads Pure. Clicks in other steps are ignored.
        if (currentTutorialStep == 3)
        {
            if (TutorialCardSorter.Instance)
            {
                string cardsString =
                    "SPADES CARD_8,SPADES CARD_10,SPADES JACK|HEARTS CARD_2, HEARTS CARD_5, HEARTS CARD_10,HEARTS KING| DIAMONDS CARD_10,DIAMONDS KING | CLUBS CARD_2,CLUBS CARD_7| SPADES ACE, SPADES CARD_2,SPADES CARD_3";
                TutorialCardSorter.Instance.InitializeCards(cardsString);
                TutorialCardSorter.Instance.setSequenceLabel("-,-,-,-,Pure");
            }

            stepChange();
        }
        else if (currentTutorialStep == 5)
        {
            if (TutorialCardSorter.Instance)
            {
                string cardsString =
                    "HEARTS CARD_2, HEARTS CARD_5, HEARTS CARD_10,HEARTS KING | DIAMONDS CARD_10,DIAMONDS KING | SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK|CLUBS CARD_2";
                TutorialCardSorter.Instance.InitializeCards(cardsString);
                TutorialCardSorter.Instance.setSequenceLabel("-,-,Pure,Sequence,-");
            }

            stepChange();
        }
        else if (currentTutorialStep == 11)
        {
            // Steps 11 and 16 hide the Group button here; for steps 3 and 5, the ShowButton() call
            // at the start of the next step does it.
            ShowButton();
            if (TutorialCardSorter.Instance)
            {
                string cardsString =
                    "HEARTS CARD_5,HEARTS CARD_10| SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK|HEARTS KING , DIAMONDS KING, CLUBS KING | DIAMONDS CARD_10,CLUBS CARD_2";
                TutorialCardSorter.Instance.InitializeCards(cardsString);
                TutorialCardSorter.Instance.setSequenceLabel("-,Pure,Sequence,Set,-");
            }

            stepChange();
        }
        else if (currentTutorialStep == 16)
        {
            ShowButton();
            if (TutorialCardSorter.Instance)
            {
                string cardsString =
                    "SPADES ACE, SPADES CARD_2,SPADES CARD_3 | SPADES CARD_8 ,CLUBS CARD_7 ,SPADES CARD_10, SPADES JACK|HEARTS KING , DIAMONDS KING, CLUBS KING | DIAMONDS CARD_10,HEARTS CARD_10,CLUBS CARD_10|CLUBS CARD_2";
                TutorialCardSorter.Instance.InitializeCards(cardsString);
                TutorialCardSorter.Instance.setSequenceLabel("Pure,Sequence,Set,Set,-");
            }

            stepChange();
        }
    }

    void otherUserCardMoveToPlayer()
    {
        // Animates a face-down clone from the closed deck to the seat at otherPlayersIndex[0] and
        // destroys it on arrival; the hand and the pile do not change.
        var cardsPrefab = TutorialCardSorter.Instance.defaultCard;
        var cardViewTemp = Instantiate(backCard, backCard.transform, false);
        cardViewTemp.gameObject.SetActive(true);
        var destination = playerPlace[otherPlayersIndex[0]].obj.transform.position;
        cardViewTemp.transform.localPosition = backCard.transform.localPosition;
        cardViewTemp.transform.DOMove(destination, 0.5f).OnComplete(() =>
        {
            Destroy(cardViewTemp);
        });
    }

    void otherUserCardMoveToPile(GameObject parentObj, string cardString)
    {
        // currentDiscardPile is replaced before the flight starts, but the pile image changes only
        // when the card lands, through DiscardPileSet, which is followed by the step change.
        currentDiscardPile = TutorialCardSorter.Instance.cardsConfig.GetCard(cardString);
        var cardViewTemp = Instantiate(TutorialCardSorter.Instance.defaultCard, parentObj.transform, false);
        cardViewTemp.gameObject.SetActive(true);
        cardViewTemp.Bind(currentDiscardPile);
        var cardViewObject = cardViewTemp.gameObject;
        var destination = DiscardPileObj.transform.position;
        cardViewObject.transform.localPosition = new Vector3(0, 0, 0);
        cardViewObject.transform.DOMove(destination, 0.5f).OnComplete(() =>
        {
            HideHandAnimation();
            if (TutorialCardSorter.Instance)
            {
                DiscardPileSet(cardString);
                stepChange();
            }
        });
    }

    void ShowButton(params string[] buttonNameString)
    {
        // Each of the five buttons is shown only when its exact, case-sensitive name is passed.
        btnDrop.gameObject.SetActive(buttonNameString.Contains("Drop"));
        btnDiscard.gameObject.SetActive(buttonNameString.Contains("Discard"));
        btnDeclare.gameObject.SetActive(buttonNameString.Contains("Declare"));
        btnGroup.gameObject.SetActive(buttonNameString.Contains("Group"));
        btnConfirm.gameObject.SetActive(buttonNameString.Contains("Confirm"));


        // The hand goes to the first match in the order Drop, Discard, Declare, Group, Confirm, so
        // ShowButton("Discard", "Group") would point at Discard. An empty call hides the hand too.
        if (buttonNameString.Length > 0)
        {
            if (buttonNameString.Contains("Drop"))
                HandAnimationShow(btnDrop.gameObject.transform, true, true);
            else if (buttonNameString.Contains("Discard"))
                HandAnimationShow(btnDiscard.gameObject.transform, true, true);
            else if (buttonNameString.Contains("Declare"))
                HandAnimationShow(btnDeclare.gameObject.transform, true, true);
            else if (buttonNameString.Contains("Group"))
                HandAnimationShow(btnGroup.gameObject.transform, true, true);
            else if (buttonNameString.Contains("Confirm"))
                HandAnimationShow(btnConfirm.gameObject.transform, true, true);
        }
        else
        {
            HideHandAnimation();
        }
    }

    public void OnBackToLobbyClick()
    {
        // Loads the scene by name in place of this one; the name must match a scene included in
        // the build.
        SceneManager.LoadScene("Dashboard");
    }

    #endregion

    void SetCardSelected(string cardsString)
    {
        // Passes straight to the sorter; callers always give every card that should be selected so
        // far.
        TutorialCardSorter.Instance.SetCardSelected(cardsString);
    }
}
