using System.Collections.Generic;
using System.Linq;
using Common;
using DG.Tweening;
using Entitas;
using UnityEngine;

namespace Ludo
{
    /// <summary>
    /// Redraws the private-room waiting list whenever a player enters or leaves the set with
    /// Player, PlayerName and PlayerProfilePic. Filter accepts every entity, and Execute ignores
    /// the collected list: it rebuilds the whole list from the group of all Player entities.
    /// Offline it returns before reading the network connection. First, waiting rows up to the
    /// room's MaxUsers are shown and reset, and rows beyond it are hidden. The players are then
    /// written into the rows with the local player first. In a private room, the join sound plays
    /// on every trigger while at least one player exists.
    /// </summary>
    public class PrivateRoomPlayerSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        private readonly IGroup<LudoEntity> _players;


        public PrivateRoomPlayerSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            _players = contexts.ludo.GetGroup(LudoMatcher.AllOf(LudoMatcher.Player));
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            if (GameData.Offline)
            {
                return;
            }

            var maxUsers = _contexts.network.connection.value.LastJoinedRoom.MaxUsers;
            var refs = _contexts.ludo.teenPattiRefs.value;
            var players = _players.GetEntities().ToList();
            if (GameData.PrivateRoom && players.Count >= 1)
            {
                AudioService.Singleton.Play(SoundType.FriendJoinRoom);
            }

            // For example, with 4 rows and MaxUsers 2, rows 0 and 1 are shown and reset, while
            // rows 2 and 3 are hidden.
            for (var i = 0; i < refs.privateWaitingPlayers.Count; i++)
            {
                var privateWaitingPlayer = refs.privateWaitingPlayers[i];
                if (i >= maxUsers)
                {
                    privateWaitingPlayer.gameObject.SetActive(false);
                    continue;
                }

                privateWaitingPlayer.gameObject.SetActive(true);
                privateWaitingPlayer.GetComponent<UIWaitPrivateRoomPlayer>().ResetPlayer();
            }

            var count = 0;
            // Ordering by !isPlayerSelf puts false first, so the local player takes row 0. This
            // assumes there are no more players than waiting rows.
            players.OrderBy(x => !x.isPlayerSelf).ToList().ForEach(entity =>
            {
                refs.privateWaitingPlayers[count].GetComponent<UIWaitPrivateRoomPlayer>().SetPlayer(entity);
                count++;
            });
        }


        protected override bool Filter(LudoEntity entity)
        {
            return true;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(
                LudoMatcher.AllOf(LudoMatcher.Player, LudoMatcher.PlayerName, LudoMatcher.PlayerProfilePic).AddedOrRemoved());
        }
    }
}
