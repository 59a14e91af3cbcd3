/*
 * Applies server user variables to player entities. Each PlayerVariable entity is a message
 * holding a user id and one variable. The matching player is looked up by PlayerId, and the
 * variable name selects which component or flag is replaced. Boolean variables add or remove flag
 * components, which drives the AddedOrRemoved triggers of the seat and dice systems. Token lists
 * are merged by token id, so an update with no real change does not replace Tokens. Every message
 * entity, whether handled, unknown or unmatched, is flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;
using UnityEngine;

namespace Ludo
{
    public class PlayerVariableSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public PlayerVariableSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                var playerId = entity.playerVariable.userId;
                var var = entity.playerVariable.value;
                var playerEntity = _contexts.ludo.GetEntityWithPlayerId(playerId);
                // The message is dropped when its player does not exist, for example after that
                // player was removed.
                if (playerEntity == null)
                {
                    Debug.LogError($"Player id {playerId} does not exists in entitas..");
                    entity.isDestroy = true;
                    return;
                }

                switch (var.Name)
                {
                    case "isActive":
                        playerEntity.isPlayerActive = var.GetBoolValue();
                        break;
                    case "chips":
                        playerEntity.ReplacePlayerChips(var.GetIntValue());
                        break;
                    // MySlot is replaced before Slot, so the seat rotation in AddPlayerSystem
                    // already sees the local player's slot when Slot triggers it.
                    case "slot":
                        if (playerEntity.isPlayerSelf)
                        {
                            _contexts.ludo.ReplaceMySlot(var.GetIntValue());
                        }

                        playerEntity.ReplaceSlot(var.GetIntValue());
                        break;
                    case "turn":
                        playerEntity.isPlayerTurn = var.GetBoolValue();
                        break;
                    case "winner":
                        playerEntity.isWinner = var.GetBoolValue();
                        break;
                    case "rollDice":
                        playerEntity.isRollDice = var.GetBoolValue();
                        break;
                    case "moveToken":
                        playerEntity.isMoveToken = var.GetBoolValue();
                        break;
                    case "enableRoll":
                        playerEntity.isEnableRoll = var.GetBoolValue();
                        break;
                    case "lastWinningAmount":
                        playerEntity.ReplaceLastWinningAmount(var.GetIntValue());
                        break;
                    case "turnCount":
                        playerEntity.ReplacePlayerTurnCount(var.GetIntValue());
                        break;
                    case "timeouts":
                        playerEntity.ReplaceTimeouts(var.GetIntValue());
                        break;
                    case "lastDiceNumber":
                        playerEntity.ReplaceLastDiceNumber(var.GetIntValue());
                        break;
                    case "lastTokenNumber":
                        playerEntity.ReplaceLastTokenNumber(var.GetIntValue());
                        break;
                    case "tokens":
                        var arr = var.GetSFSArrayValue();
                        var tokens = new List<Token>();
                        for (var i = 0; i < arr.Count; ++i)
                            tokens.Add(Token.FromSfsObject(arr.GetSFSObject(i)));
                        // Merging happens only when exactly four tokens are already stored.
                        // Otherwise the incoming list replaces the stored one wholesale.
                        if (playerEntity.hasTokens && playerEntity.tokens.Value.Count == 4)
                        {
                            var oldTokens = playerEntity.tokens.Value;
                            var updateTokenReplaced = false;
                            foreach (var newToken in tokens)
                            {
                                var oldToken = oldTokens.Find(x => x.id == newToken.id);
                                // Incoming ids not already stored are ignored. Matching tokens are
                                // compared only on position, prevPosition, move and hint.
                                if (oldToken == null || newToken.EqualsValues(oldToken)) continue;
                                oldTokens.Remove(oldToken);
                                // A changed token is moved to the end of the list. For example,
                                // old ids [0,1,2,3] with id 2 changed become [0,1,3,2'].
                                oldTokens.Add(newToken);
                                updateTokenReplaced = true;
                            }

                            if (!updateTokenReplaced)
                            {
                                // This break leaves the switch with Tokens untouched, so no Tokens
                                // trigger fires, but the message is still destroyed below.
                                break;
                            }

                            // The same list object, changed in place, is passed back so that the
                            // Tokens replace is signalled.
                            playerEntity.ReplaceTokens(oldTokens);
                        }
                        else
                        {
                            playerEntity.ReplaceTokens(tokens);
                        }

                        break;
                    case "displayName":
                        playerEntity.ReplacePlayerName(var.GetStringValue());
                        break;
                    case "imageUrl":
                        playerEntity.ReplacePlayerProfilePic(var.GetStringValue());
                        break;
                    case "characterName":
                        playerEntity.ReplaceCharacterName(var.GetStringValue());
                        break;
                    default:
                        // Unknown names are only logged, and the message is still destroyed.
                        Debug.LogError($"Unhandled Variable [Name:{var.Name}, Value:{var.Value}]");
                        break;
                }

                entity.isDestroy = true;
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasPlayerVariable;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.PlayerVariable);
        }
    }
}
