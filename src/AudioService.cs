/*
 * Plays sounds looked up by type through two Unity AudioSources: one looping music source and one
 * shared sound-effect source. Initialize must run first, as every other method uses the list and
 * sources it stores; PlayDelay only defers Play.
 */
using UnityEngine;
using System.Threading.Tasks;
using System;
using DG.Tweening;

public class AudioService
{

    public static readonly AudioService Singleton = new AudioService();

    private const string PrefIsSoundEffectsOn = "pref::is::sound::effects::on";
    private const string PrefIsMusicOn = "pref::is::music::on";

    private Sounds _sounds;

    private AudioSource _musicAudioSource;
    private AudioSource _soundEffectAudioSource;

    /// <summary>
    /// An absent key counts as on, and any stored value other than 1 counts as off.
    /// </summary>
    private static bool IsSoundEffectOn => PlayerPrefs.GetInt(PrefIsSoundEffectsOn, 1) == 1;
    private static bool IsMusicOn => PlayerPrefs.GetInt(PrefIsMusicOn, 1) == 1;

    public void Initialize(Sounds sounds, AudioSource musicAudioSource, AudioSource soundEffectAudioSource)
    {
        _sounds = sounds;
        _musicAudioSource = musicAudioSource;
        _soundEffectAudioSource = soundEffectAudioSource;
        _musicAudioSource.volume = IsMusicOn ? 0.5f : 0;
    }

    public void Play(SoundType soundType, float lastSeconds = 0)
    {
        // Find yields null for an unknown type, which then plays nothing.
        var sound = _sounds.list.Find(sound => sound.soundType == soundType);

        if (sound == null)
            return;

        if (!sound.isMusic && !IsSoundEffectOn)
            return;

        if (sound.isMusic)
        {
            if (_musicAudioSource.isPlaying)
                _musicAudioSource.Stop();

            _musicAudioSource.clip = sound.clip;
            // Muted music still starts, at volume 0, so PauseMusic(false) can raise it later
            // without replaying.
            _musicAudioSource.volume = IsMusicOn ? sound.volume : 0;
            _musicAudioSource.pitch = sound.pitch;
            _musicAudioSource.loop = true;
            _musicAudioSource.Play();
        }
        else
        {
            // A new effect replaces whatever effect this shared source was playing.
            _soundEffectAudioSource.clip = sound.clip;
            // A positive lastSeconds starts lastSeconds + 2 seconds before the end, clamped at 0:
            // a 10 s clip with 3 starts at 5 s, a 4 s clip at 0.
            if (lastSeconds > 0)
                _soundEffectAudioSource.time = Mathf.Max(0, sound.clip.length - lastSeconds - 2);
            else
            {
                _soundEffectAudioSource.time = lastSeconds;
            }

            _soundEffectAudioSource.volume = sound.volume;
            _soundEffectAudioSource.pitch = sound.pitch;
            _soundEffectAudioSource.Play();
        }
    }

    public async void PlayDelay(SoundType soundType, float delay = 0, float lastSeconds = 0)
    {
        // Callers get control back at once; Play runs only after the awaited delay.
        await Task.Delay(TimeSpan.FromSeconds(delay));
        Play(soundType, lastSeconds);
    }

    public void PauseMusic(bool isPause)
    {
        if (isPause)
            _musicAudioSource.volume = 0;
        else
            _musicAudioSource.volume = IsMusicOn ? 0.5f : 0;
    }
}
