/*
 * Handles network command entities locally instead of sending them to a server. Each newly added
 * entity that has both a command and an object message is applied through OfflineService and then
 * marked for destruction. A roll-dice command rolls for every player entity that currently has the
 * turn. A move-token command moves the token whose number is given in the message, for those same
 * players.
 */
using System.Collections.Generic;
using Entitas;
using Offline;
using UnityEngine;

namespace Offline
{
    public class ObjectMessageSendSystem : ReactiveSystem<NetworkEntity>
    {
        private readonly Contexts _contexts;
    
        public ObjectMessageSendSystem(Contexts contexts) : base(contexts.network)
        {
            _contexts = contexts;
        }
    
        protected override void Execute(List<NetworkEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // Commands other than RollDice and MoveToken are not applied, but their entities
                // are still destroyed below.
                if (entity.command.value == CommandType.RollDice)
                {
                    var entries = _contexts.ludo.GetEntities(LudoMatcher.AllOf(
                        LudoMatcher.Player,
                        LudoMatcher.PlayerTurn)
                    );
                    foreach (var playerEntity in entries)
                    {
                        OfflineService.Singleton.RollDice(playerEntity);
                    }
                }
    
                if (entity.command.value == CommandType.MoveToken)
                {
                    // The "token_number" value from the payload is matched against Token.id inside
                    // MoveToken.
                    var tokenNumber = entity.objectMessage.value.GetInt("token_number");
                    var entries = _contexts.ludo.GetEntities(LudoMatcher.AllOf(
                        LudoMatcher.Player,
                        LudoMatcher.PlayerTurn)
                    );
                    foreach (var playerEntity in entries)
                    {
                        OfflineService.Singleton.MoveToken(playerEntity, tokenNumber);
                    }
                }
    
                // Marks the command as consumed whether or not any branch matched.
                entity.isDestroy = true;
            });
        }
    
        protected override bool Filter(NetworkEntity entity)
        {
            return entity.hasObjectMessage && entity.hasCommand;
        }
    
        protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context)
        {
            // Added() makes this fire when an entity first has both components.
            return context.CreateCollector(NetworkMatcher
                .AllOf(NetworkMatcher.ObjectMessage, NetworkMatcher.Command)
                .Added());
        }
    }
}
