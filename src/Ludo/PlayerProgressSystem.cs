/*
 * Drives the turn timer and dice indicator on each seat. The trigger fires when a player enters or
 * leaves the set with Player, LudoPlayerView, PlayerTurn, PlayerTurnCount and ViewIndex. Replacing
 * PlayerTurnCount also counts as an add, so a new turn count during a turn restarts the progress.
 * When PlayerTurn is set, the seat's progress starts and the dice indicator fades out. The local
 * player, online, also gets a sound and an optional vibration. Otherwise, the progress stops and
 * the indicator fades back in after a delay.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Ludo
{
    public class PlayerProgressSystem : ReactiveSystem<LudoEntity>
    {
        public PlayerProgressSystem(Contexts contexts) : base(contexts.ludo)
        {
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var ludoPlayerViewHolder = entity.ludoPlayerView.value;
                var diceActive = ludoPlayerViewHolder.diceView.diceActiveIndicator;

                if (entity.isPlayerTurn)
                {
                    if (entity.isPlayerSelf && !GameData.Offline)
                    {
                        AudioService.Singleton.Play(SoundType.PlayerTurn);
                        if (GameDefaults.VIBRATION)
                        {
                            Handheld.Vibrate();
                        }
                    }
                    ludoPlayerViewHolder.StartProgress();
                    // Completes any running indicator tween first, such as the delayed fade-in
                    // from the else branch, so it cannot land after this fade-out.
                    diceActive.DOComplete();
                    diceActive.DOFade(0, 0.1f).From(1);
                }
                else
                {
                    ludoPlayerViewHolder.StopProgress();
                    // Fades the indicator from 0 to 1 over 0.3 s, after a 1.5 s delay.
                    diceActive.DOFade(1, 0.3f).From(0).SetDelay(1.5f);
                }
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer && entity.hasLudoPlayerView;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(
                LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.LudoPlayerView, LudoMatcher.PlayerTurn, LudoMatcher.PlayerTurnCount, LudoMatcher.ViewIndex)
                    .AddedOrRemoved());
        }
    }
}
