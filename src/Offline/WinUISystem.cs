/*
 * Shows the result dialog when a player entity gains or loses the Winner flag and is a winner.
 * Against robots the first winner shows the robot result at once, based on whether that winner is
 * a robot. In pass-and-play it waits until only one non-winner is left, then lists every player's
 * name ordered by winRank.
 */
using System.Collections.Generic;
using Entitas;
using Offline;
using UnityEngine;
using System.Linq;

namespace Offline
{
    public class WinUISystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public WinUISystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                if (!entity.isWinner)
                {
                    return;
                }
                
                if (GameData.Robot)
                {
                    UIResultDialog.Instance.ShowRobotResult(entity.isRobot);
                    return;
                }
                
                var playersLeft = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player).NoneOf(LudoMatcher.Winner)).Length;
                if (playersLeft == 1)
                {
                    // The last player still has the starting rank PlayerCount, so it sorts last;
                    // with three players the ranks are 1, 2 and 3.
                    var winRanks = _contexts.ludo.GetEntities(LudoMatcher.Player)
                        .OrderBy(x => x.winRank.Value)
                        .Select(x => x.playerName.value)
                        .ToList();
        
                    UIResultDialog.Instance.ShowPassAndPlay(winRanks);    
                }
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.isPlayer;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.Winner).AddedOrRemoved());
        }
    }
}
