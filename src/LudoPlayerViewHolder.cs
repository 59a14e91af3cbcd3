/*
 * One seat of the Ludo table: the player's name, chips, profile picture, turn progress, missed-turn
 * indicators, emoji message popup, dice and the four token views (indexed by token id). Link binds
 * it to a player entity; the seat's colour is set by ColorSelector and, with the player's
 * character, picks the tokens' animations from LudoCharacterData.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Link subscribes the seat to its player's name, profile picture and timeout changes, and applies
/// the values the entity already holds. StartProgress drains the progress ring over turnTime; for
/// the local player in an online game it also starts a coroutine that beeps through the second half
/// of the turn. StopProgress, also run when SetPlayer hides the seat, resets the ring and cancels
/// those beeps. SetCharacterName needs color set first, since the colour picks the token
/// animations.
/// </summary>
public class LudoPlayerViewHolder : MonoBehaviour, ILudoPlayerNameListener, ILudoPlayerProfilePicListener,
    ITimeoutsListener
{
    [SerializeField] public TextMeshProUGUI userName;
    [SerializeField] public TextMeshProUGUI playerChips;
    public NetworkRawImage profilePicImage;
    public GameObject messagePopup;
    public DiceView diceView;
    public List<TokenView> tokenViews;
    public List<Image> timeoutIndicators;
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private Image progress;
    [SerializeField] private float turnTime = 15f;

    public Ludo.Data.Color color;

    private Coroutine timerAlertCoroutine;
    private bool isSelf;

    public void Link(IEntity entity)
    {
        LudoEntity ludoEntity = (LudoEntity) entity;
        isSelf = ludoEntity.isPlayerSelf;
        ludoEntity.AddLudoPlayerNameListener(this);
        ludoEntity.AddLudoPlayerProfilePicListener(this);
        ludoEntity.AddTimeoutsListener(this);

        // Listeners react only to later changes, so values already on the entity are applied here;
        // otherwise a seat linked after its data arrived stays blank.
        if (ludoEntity.hasPlayerName) OnPlayerName(ludoEntity, ludoEntity.playerName.value);
        if (ludoEntity.hasPlayerProfilePic) OnPlayerProfilePic(ludoEntity, ludoEntity.playerProfilePic.Value);
        if (ludoEntity.hasTimeouts) OnTimeouts(ludoEntity, ludoEntity.timeouts.Value);
    }

    public void SetCharacterName(string characterName)
    {
        var characterData = Contexts.sharedInstance.ludo.teenPattiRefs.value.ludoCharacterData;
        var character = characterData.characters.Find(x => x.characterName == characterName);
        // An unknown character name leaves the tokens' current animations unchanged.
        if (character == null) return;

        var tokenColor = character.tokens.Find(x => x.color == color);
        tokenViews.ForEach(tokenView => tokenView.SetAnimationStates(tokenColor.animationStates));
    }

    internal void SetPlayer(bool isActive)
    {
        if (!isActive)
        {
            StopProgress();
        }

        // Alpha 0 hides the seat panel without deactivating it, while the tokens are switched off
        // outright.
        canvasGroup.alpha = isActive ? 1 : 0;
        tokenViews.ForEach(tokenView => tokenView.gameObject.SetActive(isActive));
    }

    public void SetPlayerChips(int chips)
    {
        // The TMP sprite tag puts the chip icon first; N0 groups thousands, so 12500 shows as
        // "12,500" in an English culture.
        playerChips.text = $"<sprite=0> {chips:N0}";
    }

    public void StartProgress()
    {
        // Completing any running fill tween first stops an old tween from fighting the new one
        // over fillAmount.
        progress.DOComplete();
        progress.fillAmount = 1;
        progress.gameObject.SetActive(true);
        progress.DOFillAmount(0, turnTime).SetEase(Ease.Linear);
        if (isSelf && !GameData.Offline)
        {
            timerAlertCoroutine = StartCoroutine(StartTimerAlert(turnTime));
        }
    }

    public void StopProgress()
    {
        progress.DOComplete();
        progress.gameObject.SetActive(false);
        progress.fillAmount = 1;
        if (timerAlertCoroutine != null)
        {
            StopCoroutine(timerAlertCoroutine);
        }
    }

    IEnumerator StartTimerAlert(float time)
    {
        // With turnTime 15 this waits 7.5 s, then i runs 0 to 7 (i < 7.5), giving 8 beeps one
        // second apart.
        yield return new WaitForSeconds(time / 2f);
        for (int i = 0; i < time / 2f; i++)
        {
            AudioService.Singleton.Play(SoundType.TimerAlert);
            yield return new WaitForSeconds(1f);
        }
    }

    public void OnPlayerName(LudoEntity entity, string value)
    {
        userName.SetText(value);
    }

    public void OnPlayerProfilePic(LudoEntity entity, string value)
    {
        profilePicImage.SetImageUrl(value);
    }

    public void OnTimeouts(LudoEntity entity, int value)
    {
        var configs = Contexts.sharedInstance.ludo.configs.value;
        for (var i = 0; i < timeoutIndicators.Count; i++)
        {
            // With value 2 and three indicators, the first two take the highlight colour and the
            // third stays normal.
            timeoutIndicators[i].color = i < value ? configs.timeoutIndicatorHighlight : configs.timeoutIndicatorNormal;
        }
    }
}
