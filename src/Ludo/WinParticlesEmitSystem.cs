/*
 * Shows the result dialog when a player is flagged as winner, during online play only. The local
 * player's win shows the win amount, and a win by any other player shows the loss view.
 */
using System.Collections.Generic;
using Entitas;
using static UnityEngine.Object;

namespace Ludo
{
    public class WinParticlesEmitSystem : ReactiveSystem<LudoEntity>
    {
        public WinParticlesEmitSystem(Contexts contexts) : base(contexts.ludo) { }


        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // Entities collected because Winner was removed, or because they never had it, do
                // nothing.
                if (!entity.isWinner) return;
                if (entity.isPlayerSelf)
                {
                    // Reads lastWinningAmount, which the online matcher requires to be present.
                    UIResultDialog.Instance.ShowWin(entity.lastWinningAmount.value);
                }
                else
                {
                    UIResultDialog.Instance.ShowLose();
                }
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Offline play never passes, so this system shows no dialog in offline games.
            return entity.isPlayer && !GameData.Offline;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            // GameData.Offline is read only once, when the collector is created, so changing it
            // later does not switch matchers.
            return GameData.Offline
                ? context.CreateCollector(LudoMatcher.AllOf(
                        LudoMatcher.Player,
                        LudoMatcher.Winner)
                    .AddedOrRemoved())
                : context.CreateCollector(LudoMatcher.AllOf(
                        LudoMatcher.Player,
                        LudoMatcher.Winner,
                        LudoMatcher.LastWinningAmount)
                    .AddedOrRemoved());
        }
    }
}
