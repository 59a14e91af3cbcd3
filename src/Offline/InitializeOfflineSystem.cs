/*
 * Sets up a local Ludo match in the ludo context. It resets the shared OfflineService, creates one
 * player entity per configured player, each with four tokens at position 0 and a board slot, and
 * then gives player "0" the first turn and the right to roll. In robot mode only player 0 is
 * marked as self and every later player is marked as a robot; otherwise every player is marked as
 * self.
 */
using System.Collections.Generic;
using Entitas;
using Ludo;
using UnityEngine;

namespace Offline
{
    public class InitializeOfflineSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitializeOfflineSystem(Contexts contexts)
        {
            _contexts = contexts;
            // This runs in the constructor, so the color is applied when the systems are built,
            // before Initialize runs.
            ColorSelector.Instance.SetColor(GameData.SelectedColor);
        }
        
        public void Initialize()
        {
            // This must come first, because it gives the service the contexts its lookups use and
            // resets its rank list.
            OfflineService.Singleton.Initialize(_contexts);
            _contexts.ludo.SetMySlot(0);
            // Maps the player index to a board slot, so player 1 sits in slot 2 and player 2 in
            // slot 1. NextPlayer walks slots 0, 1, 2, 3, so with four players the turn order by
            // index is 0, 2, 1, 3. With two players they sit in slots 0 and 2.
            var slotPlan = new List<int>() { 0, 2, 1, 3 };

            // Every player gets the same stored character name, which defaults to "Boy".
            string characterName = PlayerPrefs.GetString("Character", "Boy");
            
            // create player.
            for (int i = 0; i < GameData.PlayerCount; i++)
            {
                var entity = _contexts.ludo.CreateEntity();
                entity.isPlayer = true;
                // This is set for every player here; in robot mode the block below narrows it to
                // player 0.
                entity.isPlayerSelf = true;
                entity.AddPlayerId($"{i}");

                // Only index 0 with an initialized profile takes the profile name. Otherwise robot
                // mode names everyone "Robot", and pass-and-play takes names from offlineNames by
                // index.
                if (GameData.Robot && ProfileData.Initialized && i < 1)
                {
                    entity.AddPlayerName(ProfileData.DisplayName);  // Set your own name at 2 player mode.
                }
                else
                {
                    entity.AddPlayerName(GameData.Robot ?  "Robot": GameData.offlineNames[i]);
                }
                entity.AddPlayerChips(1000);
                entity.isPlayerActive = false;
                entity.isPlayerTurn = false;
                // Turn counts start at 0; NextPlayer and MoveToken raise them by one per turn.
                entity.AddPlayerTurnCount(0);
                entity.AddSlot(slotPlan[i]);
                entity.AddCharacterName(characterName);
                entity.AddLastWinningAmount(0);
                entity.AddPreviousDiceNumbers(new List<int>());
                if (GameData.Robot)
                {
                    entity.isRobot = i > 0;    
                }

                if (GameData.Robot)
                {
                    entity.isPlayerSelf = i < 1;
                }
                
                var tokens = new List<Token>();
                for (int j = 0; j < 4; j++)
                {
                    tokens.Add(new Token
                    {
                        id = j,
                        playerId = $"{i}",
                        hint = false,
                        delayCount = 0,
                        move = false,
                        position = 0,
                        prevPosition = 0
                    });
                }
                entity.ReplaceTokens(tokens);
                // Every player starts at the worst rank, PlayerCount. MoveToken overwrites it from
                // the service's rank list when the player finishes, so a player who never finishes
                // keeps this rank.
                entity.AddWinRank(GameData.PlayerCount);
            }
            
            // initial move
            var firstEntity = _contexts.ludo.GetEntityWithPlayerId("0");
            // Player "0" is in slot 0; the turn and roll flags start play with that player.
            firstEntity.isPlayerTurn = true;
            firstEntity.isEnableRoll = true;
        }
    }
}
