/*
 * Unique ludo-context settings asset holding the coin prefab and timeout indicator colours, set on
 * the context by LudoController.
 */
using DG.Tweening;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Ludo
{
    [Ludo, Unique, CreateAssetMenu]
    public class Configs : ScriptableObject
    {
        public GameObject coinPrefab;

        public Color timeoutIndicatorNormal;
        public Color timeoutIndicatorHighlight;
    }
}
