/*
 * Unique GameObject reference, carried by at most one entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Unique]
public class WinParticlesPanelComponent : IComponent {
    public GameObject value;
}
