/*
 * Forwards three interface sound requests to AudioService's shared instance, one SoundType each,
 * so UI events can call them directly.
 */
using UnityEngine;

public class AudioManager : Singleton<AudioManager>
{
    public void PlayButtonClick()
    {
        AudioService.Singleton.Play(SoundType.ButtonClick);
    }

    public void PlayCollectCoins()
    {
        AudioService.Singleton.Play(SoundType.CollectCoins);
    }

    public void PlayPopUpOpen()
    {
        AudioService.Singleton.Play(SoundType.PopUpOpen);
    }
}
