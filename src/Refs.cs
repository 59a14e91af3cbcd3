/*
 * Serializable bundle of references set in the Unity inspector, grouped by Header: audio sources
 * and sounds, panels and waiting-player objects, the private start button, the countdown view, and
 * Ludo character data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using TMPro;
using DG.Tweening;
using Common;
using Rummy;

[Serializable]
public struct Refs
{
    [Header("Audio")]
    public AudioSource musicAudioSource;
    public AudioSource soundEffectAudioSource;
    public Sounds sounds;

    [Header("View Refs")]
    public GameObject waitingForPlayerPanel;
    public GameObject noInternetPanel;
    public List<GameObject> privateWaitingPlayers;
    public Button startPrivateGameButton;
    public CountDownView countDownView;

    public LudoCharacterData ludoCharacterData;
}
