/*
 * Serializable set of scene references (audio sources, sounds, panels and table views) assigned in
 * the Unity inspector. It is exposed through the unique RefsComponent, so systems reach it via
 * context.refs.Value.
 */
using System;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using UnityEngine.UI;

namespace Rummy
{
    [Serializable]
    public struct Refs
    {
        [Header("Audio")] public AudioSource musicAudioSource;
        public AudioSource soundEffectAudioSource;
        public Sounds sounds;

        [Header("View Refs")] public Transform spawnArea;
        public Transform dealerView;
        public GameObject waitingForPlayerPanel;
        /// <summary>
        /// Kept private with SerializeField so the inspector can assign it while code only reads it
        /// through DeclaringPanel.
        /// </summary>
        [SerializeField] private GameObject declaringPanel;
        public GameObject noInternetPanel;
        public CountDownView countDownView;
        public DiscardPile discardPile;
        public Transform stack;
        public Image jokerCard;
        public RectTransform showSpot;

        public GameObject DeclaringPanel => declaringPanel;
    }

    [Rummy, Unique]
    public class RefsComponent : Entitas.IComponent
    {
        public Refs Value { get; set; }
    }
}
