/*
 * Spins a reward wheel with DOTween and grants the prize for the slot it stops on. A click
 * disables the button and picks one of eight 45-degree slots. It rotates the wheel several full
 * turns plus that slot's angle, then reads the slot's reward, re-enables the button and sends an
 * add-coins message.
 */
using System;
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SpinWheelController : MonoBehaviour
{
    public Transform wheel;
    public Ease ease = Ease.OutQuint;
    public float spinDuration = 3f;
    public int numberOfRotations = 5;
    public System.Collections.Generic.List<int> wheelRewards;
    public Button startSpinButton;
    public UnityEvent onSpinComplete;

    public void OnSpinButtonClick()
    {
        startSpinButton.interactable = false;
        // The int overload excludes the upper bound, so the index is 0 to 7 and wheelRewards needs
        // at least eight entries.
        var index = Random.Range(0, 8);
        // With five rotations and index 3: 360 × 5 + 3 × 45 = 1935 degrees, landing 135 degrees
        // into the turn.
        var targetRotation = 360 * numberOfRotations + index * 45;
        wheel.DORotate(new Vector3(0, 0, targetRotation), spinDuration, RotateMode.FastBeyond360)
            .SetEase(ease)
            .OnComplete(() =>
            {
                var reward = wheelRewards[index];
                Debug.Log($"You won {reward}");
                startSpinButton.interactable = true;
                OnReward(reward);
            });

        float prevValue = 0;
        // A second tween runs over the same range, ease and duration as the wheel. It plays a tick
        // each time the value moves more than 45 degrees past the last tick, so ticks slow as the
        // wheel eases out.
        DOTween.To(value =>
            {
                if (Mathf.Abs(prevValue - value) > 45)
                {
                    AudioService.Singleton.Play(SoundType.WheelTick);
                    prevValue = value;
                }
            }, 0, targetRotation, spinDuration)
            .SetEase(ease);
    }

    private void OnReward(int coins)
    {
        // The reward travels to the server as an integer "coins" field on an add-coins command.
        var data = new SFSObject();
        data.PutInt("coins", coins);

        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.AddCoins, data);
        onSpinComplete?.Invoke();
    }
}
