/*
 * Scene entry point: after the base Start, it initializes the network and audio services, stores
 * the scene references and configs as unique rummy context values, sets Dashboard as the scene to
 * load, and then builds and initializes the rummy systems.
 */
using Common;
using UnityEngine;

namespace Rummy
{
    public class RummyController : BaseEntityController
    {
        public Transform    cardSpawnPosition;
        public RummyConfigs configs;
        public Cards        cards;
        public Refs         refs;
        protected override void Start()
        {
            base.Start();
            NetworkEntityService.Singleton.Initialize(contexts, false);
            AudioService.Singleton.Initialize(refs.sounds, refs.musicAudioSource, refs.soundEffectAudioSource);
            contexts.rummy.SetCardSpawnPosition(cardSpawnPosition);
            contexts.rummy.SetRummyConfigs(configs);
            contexts.rummy.SetCards(cards);
            contexts.network.ReplaceSceneToLoad("Dashboard");
            contexts.rummy.SetRefs(refs);
            // The systems are created last, so the values set above are already in the context
            // when they initialize.
            systems = new RummySystems(contexts);
            systems.Initialize();
        }
    }
}
