/*
 * A seat's dice: rolls to the number the game rolled, is tappable only while its player may roll,
 * and a tap asks the game (the server, or the offline game) to roll. diceActiveIndicator is faded
 * by PlayerProgressSystem as turns begin and end.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DiceView : MonoBehaviour
{
    public CanvasGroup diceActiveIndicator;
    public Button button;
    public Image diceImage;
    public List<Sprite> diceSprites;
    public float rollDuration = 0.5f;

    private void Start()
    {
        button.onClick.AddListener(OnDiceClick);
    }

    public void SetDiceNumber(int number)
    {
        var dice = diceImage.transform;
        dice.DOComplete();
        dice.localEulerAngles = Vector3.zero;
        dice.DORotate(new Vector3(0, 0, 720), rollDuration, RotateMode.FastBeyond360)
            .OnComplete(() => diceImage.sprite = diceSprites[number - 1]);
    }

    public void ButtonEnable(bool enable)
    {
        button.interactable = enable;
    }

    public void OnDiceClick()
    {
        if (!button.interactable) return;
        ButtonEnable(false);
        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.RollDice);
    }
}
