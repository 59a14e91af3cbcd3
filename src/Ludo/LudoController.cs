/*
 * Scene entry point for ludo. In Start it stores the scene references as unique context
 * components, starts the network and audio services, and only then builds and initializes
 * LudoSystems. This order matters because those systems read the slots, refs and configs set here.
 */
using System.Collections.Generic;
using Common;
using TMPro;
using UnityEngine;

namespace Ludo
{
    public class LudoController : BaseEntityController
    {
        public List<LudoPlayerViewHolder> slots;

        public Refs refs;

        public TextMeshProUGUI potAmount;

        public Configs configs;

        protected override void Start()
        {
            base.Start();
            contexts.ludo.SetConfigs(configs);
            contexts.ludo.SetPotAmount(potAmount);

            NetworkEntityService.Singleton.Initialize(contexts, GameData.Offline);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);
            contexts.ludo.SetLudoSlots(slots);
            // Presets the scene to return to as "Dashboard" before any system runs.
            contexts.network.ReplaceSceneToLoad("Dashboard");
            contexts.ludo.SetTeenPattiRefs(refs);
            // The systems are constructed after every unique component above has been set.
            systems = new LudoSystems(contexts);
            systems.Initialize();
        }
    }
}
