/*
 * Animates the pot label counting up to the room's pot amount, and sets the label to "--" at game
 * over. Each collected entity starts its own async lambda, which List.ForEach does not await, so
 * animations run over later frames after Execute returns. Step timing and the initial delay come
 * from GameConstants.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common;
using DG.Tweening;
using Entitas;
using TMPro;

namespace Ludo
{
    public class PotPointsDisplaySystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts contexts;
        // Counts the label's writes: a count-up stops once a newer pot or a game over writes the label.
        private int _lastWrite;

        public PotPointsDisplaySystem(Contexts contexts) : base(contexts.ludo)
        {
            this.contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // Because the lambda is async, Execute returns at the first await, and later text
            // writes happen after the frame that triggered them.
            entities.ForEach(async entity =>
            {
                if (entity.isRoom && entity.hasRoomPotAmount)
                {
                    var potAmount = entity.roomPotAmount.value;
                    var write = ++_lastWrite;
                    // A zero pot is shown at once, with no delay or animation.
                    if (potAmount == 0)
                    {
                        contexts.ludo.potAmount.value.SetText($"₹0");
                        return;
                    }

                    var stepCoin = 0;
                    // Integer division: a pot of 1000 gives steps of 50 and counts 50, 100, up to
                    // 1000. A pot of 1010 also stops at 1000 after twenty steps, and a pot of 15
                    // gives steps of 0 and shows ₹0 twenty times.
                    var steps = potAmount / 20;
                    var gameConstants = GameConstants.Instance;
                    await Task.Delay(TimeSpan.FromMilliseconds(gameConstants.collectDelayInMills));
                    for (int i = 0; i < 20 && write == _lastWrite; i++)
                    {
                        stepCoin += steps;
                        // The "N00" format prints no decimals and uses the current culture's group
                        // separator, e.g. 1000 as "1,000".
                        contexts.ludo.potAmount.value.text = $"₹{stepCoin:N00}";
                        await Task.Delay(TimeSpan.FromMilliseconds(gameConstants.collectStepDelayInMills));
                    }

                    // Sets the exact amount, covering the remainder that the integer steps drop.
                    if (write == _lastWrite) contexts.ludo.potAmount.value.text = $"₹{potAmount:N00}";
                }

                if (entity.isGameOver)
                {
                    _lastWrite++;
                    contexts.ludo.potAmount.value.SetText("--");
                }
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Accepts every collected entity, because the three triggers match different entity
            // kinds and Execute checks which case applies.
            return true;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(
                LudoMatcher.AllOf(LudoMatcher.Room, LudoMatcher.RoomPotAmount).AddedOrRemoved(),
                LudoMatcher.AllOf(LudoMatcher.GameOver).Added(),
                LudoMatcher.AllOf(LudoMatcher.ResetGame).Added()
            );
        }
    }
}
