/*
 * A ScriptableObject asset holding the prefabs, sprites and colors for the rummy scene. The Rummy
 * and Unique attributes make it a single context-wide value, which RummyController sets and
 * CardsSorter reads.
 */
using UnityEngine;
using Common;
using Entitas.CodeGeneration.Attributes;

namespace Rummy
{
    [Rummy]
    [Unique]
    [CreateAssetMenu]
    public class RummyConfigs : ScriptableObject
    {
        public CardView         card;
        public GameObject       dummyCard;
        
        public GameObject       backCardPrefab;
        public CardGroupView    cardGroupView;
        public TextSetter       bootAmountPopup;
        public Sprite           backCard;
        public RummyPlayerView  playerViewPrefab;
        /// <summary>
        /// The colors are serialized privately and exposed only through read-only properties.
        /// </summary>
        [SerializeField] 
        private Color           colorValid;
        public Color            ColorValid => colorValid;

        [SerializeField]        
        private Color           colorInvalid;
        public Color            ColorInvalid => colorInvalid;

        [SerializeField]        
        private Color           colorAlert;
        public Color            ColorAlert => colorAlert;
    }
}
