/*
 * Initialize system that holds the shared contexts. It runs once when the LudoBoardSystems feature
 * initializes.
 */
using System;
using Common;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Ludo
{
    public class LudoBoardSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public LudoBoardSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
        }
    }
}
