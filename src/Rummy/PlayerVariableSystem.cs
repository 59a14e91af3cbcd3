/*
 * Applies server user variables to player entities. Each PlayerVariable entity carries a user id
 * and an SFS user variable. The player is found by that id, and a switch on the variable name
 * writes the value into the matching component or flag. The carrier entity is always flagged for
 * destruction afterward, even when the player is unknown, so each variable is applied at most
 * once. Other systems react to the components written here, such as turn progress and the hand
 * display.
 */
using System;
using System.Collections.Generic;
using Common.Language;
using Entitas;
using Sfs2X.Entities.Variables;
using UnityEngine;

namespace Rummy
{
    public class PlayerVariableSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public PlayerVariableSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                // userId selects the target player. The entity being processed only carries one
                // variable.
                string userId = entity.playerVariable.userId;
                var variable = entity.playerVariable.value;
                RummyEntity clientPlayer = _contexts.rummy.GetEntityWithPlayerId(userId);
                // A variable for a player that does not exist yet is logged and dropped, not
                // retried.
                if (clientPlayer == null)
                {
                    Debug.LogError("Player id " + userId + " does not exists in entitas..");
                    entity.isDestroy = true;
                    return;
                }

                switch (variable.Name)
                {
                    // Bool variables set flag components. True adds the flag and false removes it,
                    // and reactive systems see this as added or removed.
                    case "isActive":
                        clientPlayer.isPlayerActive = variable.GetBoolValue();
                        break;
                    case "chips":
                        // Replace adds the component if it is missing and updates it otherwise, so
                        // the first value and later ones take the same path.
                        clientPlayer.ReplacePlayerChips(variable.GetIntValue());
                        break;
                    case "slot":
                        // For the local player, the slot is also stored in the context-wide MySlot
                        // component before the player's own slot is set.
                        if (clientPlayer.isPlayerSelf)
                        {
                            _contexts.rummy.ReplaceMySlot(variable.GetIntValue());
                        }

                        clientPlayer.ReplaceSlot(variable.GetIntValue());
                        break;
                    case "turn":
                        // turn and turnArrangeCards feed PlayerProgressSystem, which starts or
                        // stops the seat's progress.
                        clientPlayer.isPlayerTurn = variable.GetBoolValue();
                        break;
                    case "turnArrangeCards":
                        clientPlayer.isTurnArrangeCards = variable.GetBoolValue();
                        break;
                    case "dealer":
                        clientPlayer.isPlayerDealer = variable.GetBoolValue();
                        break;
                    case "isPacked":
                        clientPlayer.isPlayerPack = variable.GetBoolValue();
                        break;
                    case "lastAction":
                        string lastAction = variable.GetStringValue();
                        // The raw action string passes through LanguageManager.Convert before it
                        // is stored, so the converted text is what gets kept.
                        lastAction = LanguageManager.Convert(lastAction);
                        clientPlayer.ReplacePlayerLastAction(lastAction);
                        break;
                    case "cards":
                        // Cards are kept as the raw server string here. PlayerSelfCardShowSystem
                        // hands them to CardsSorter for the local player.
                        clientPlayer.ReplacePlayerCards(variable.GetStringValue());
                        break;
                    case "winner":
                        clientPlayer.isWinner = variable.GetBoolValue();
                        break;
                    case "points":
                        clientPlayer.ReplacePlayerPoints(variable.GetIntValue());
                        break;
                    case "winningAmount":
                        clientPlayer.ReplaceWinningAmount(variable.GetIntValue());
                        break;
                    case "isDeclared":
                        clientPlayer.isDeclared = variable.GetBoolValue();
                        break;
                    case "isDeclarer":
                        clientPlayer.isDeclarer = variable.GetBoolValue();
                        break;
                    case "isCardRequested":
                        clientPlayer.isCardRequested = variable.GetBoolValue();
                        break;
                    case "dropAmount":
                        clientPlayer.ReplaceDropAmount(variable.GetIntValue());
                        break;
                    case "isSitOut":
                        clientPlayer.isPlayerSitOut = variable.GetBoolValue();
                        break;
                    case "displayName":
                        clientPlayer.ReplacePlayerName(variable.GetStringValue());
                        break;
                    case "imageUrl":
                        clientPlayer.ReplacePlayerProfilePic(variable.GetStringValue());
                        break;
                    case "discardHistory":
                        clientPlayer.ReplaceDiscardHistory(variable.GetStringValue());
                        break;
                    case "handHistory":
                        clientPlayer.ReplaceHandHistory(variable.GetStringValue());
                        break;
                    default:
                        // Unknown names are logged with their value and otherwise ignored, and the
                        // carrier is still destroyed.
                        Debug.LogError(string.Format("Unhandled Variable [Name:{0}, Value:{1}]", variable.Name,
                            variable.Value));
                        break;
                }

                entity.isDestroy = true;
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasPlayerVariable;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.PlayerVariable);
        }
    }
}
