/*
 * Unique Rummy component holding one Transform reference, settable at runtime.
 */
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Rummy
{
    [Rummy, Unique]
    public class CardSpawnPositionComponent : Entitas.IComponent
    {
        public Transform Value { get; set; }
    }
}
