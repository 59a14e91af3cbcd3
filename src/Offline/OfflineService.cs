/*
 * Holds the offline game rules as one shared instance that the systems call into: rolling the die,
 * marking which tokens may move, moving a token with captures, ranking winners and passing the
 * turn by slot. Initialize must run first, because every lookup goes through _contexts.ludo and
 * the rank list must be reset. RollDice stores the roll and a HintData on each movable token.
 * MoveToken later reads that HintData and lastDiceNumber, so a move depends on an earlier roll by
 * the same player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Ludo;
using Random = UnityEngine.Random;

namespace Offline
{
	public class OfflineService
	{
		public static readonly OfflineService Singleton = new OfflineService();
		
		private Contexts _contexts;
		
		/// <summary>
		/// Ranks not yet awarded, in finishing order; MoveToken takes and removes the first one for
		/// each winner.
		/// </summary>
		private List<int> _ranks = new List<int> {1, 2, 3, 4};
		
		public void Initialize(Contexts contexts)
		{
			_contexts = contexts;
			_ranks = new List<int> {1, 2, 3, 4};
		}

		/// <summary>
		/// Returns the die values a roll may pick from. A value is removed if it would land one of
		/// the player's on-board tokens exactly on another of its own tokens ahead of it that is
		/// not on a safe square; for example, tokens at 10 and 13 remove 3. After two 6s in a row,
		/// 6 is removed too. If nothing is left, all six values are allowed.
		/// </summary>
		private List<int> GetAvailableMoves(string playerId)
		{
			var player = _contexts.ludo.GetEntityWithPlayerId(playerId);
			var playerTokens = player.tokens.Value;
			
			var diceNumbers = new List<int>() { 1, 2, 3, 4, 5, 6 };
			var unsupportedMoves = new List<int>();
			
			playerTokens.ForEach(t1 =>
			{
				if (t1.position != 0 && t1.position < Token.WonPosition)
				{
					playerTokens.ForEach(t2 =>
					{
						if (t2.IsSafePosition() || t2.position == 0 || t2.position == Token.WonPosition || t2.position <= t1.position)
						{
							return;
						}
						var requiredDiceNumber = t2.position - t1.position;
						if (requiredDiceNumber >= 1 && requiredDiceNumber <= 6)
						{
							unsupportedMoves.Add(requiredDiceNumber);
						}
					});
				}
			});
			
			var previousDiceNumbers = player.previousDiceNumbers.Value;
			// Takes the last two rolls, or fewer if the history is shorter; the Count check below
			// needs exactly two.
			var lastTwoDice = previousDiceNumbers
				.Skip(Math.Max(0, previousDiceNumbers.Count - 2))
				.Take(2)
				.ToList();
			
			if (lastTwoDice.Count == 2)
			{
				if (lastTwoDice.All(it => it == 6))
				{
					// The check runs against the values that remain, so 6 is barred only while
					// some other value is still possible; if 1 to 5 are all blocked, 6 stays.
					if (diceNumbers.Except(unsupportedMoves).Any(it => it != 6))
					{
						unsupportedMoves.Add(6);
					}
				}
			}
			
			diceNumbers = diceNumbers.Except(unsupportedMoves).ToList();
			
			if (!diceNumbers.Any())
			{
				// Returns a fresh full list so the caller's Random() never gets an empty list.
				return new List<int>() {1, 2, 3, 4, 5, 6};
			}
			
			return diceNumbers;
		}
		
		/// <summary>
		/// Gives the position a token would reach with this roll, or -1 if it cannot move. A token
		/// at 0 leaves only on a 6 and lands at 1, and a move past Token.WonPosition is rejected.
		/// For example, a token at 5 with a roll of 4 reaches 9.
		/// </summary>
		protected internal int GetNewTokenPosition(Token token, int diceNumber)
		{
			if (token.position == 0)
			{
				if (diceNumber != 6)
				{
					return -1;
				}
				return 1;
			}
			
			var position = token.position + diceNumber;
			if (position > Token.WonPosition)
			{
				return -1;
			}
			return position;
		}
		
		/// <summary>
		/// Checks each other player's tokens at positions 1 to 51, converted with GetGlobalPosition
		/// and that owner's slot. It returns the first token on newGlobalPosition, or null if there
		/// is none.
		/// </summary>
		private Token GetKilledTokenIfExist(string playerId, int newGlobalPosition)
		{
			var ludoEntities = _contexts.ludo.GetEntities(LudoMatcher.Player);
			
			foreach (var otherPlayer in ludoEntities)
			{
				// ignore self
				if (otherPlayer.playerId.Value == playerId)
					continue;
			
				foreach (var token in otherPlayer.tokens.Value)
				{
					if (token.position > 0 && token.position <= 51)
					{
						if (token.GetGlobalPosition(otherPlayer.slot.value) == newGlobalPosition)
						{
							return token;
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Gives the turn to the first non-winner found in the slots after the given one, wrapping
		/// modulo 4. For example, from slot 3 it tries 0, then 1, then 2, and on the fourth try the
		/// given slot itself. The first match gets the turn and roll flags and a higher turn count;
		/// if no slot matches, nobody gets the turn. It never clears the caller's turn flag.
		/// </summary>
		protected internal void NextPlayer(int slot)
		{
			var nextSlot = slot;
			for (int i = 0; i < 4; i++)
			{
				nextSlot++;
				nextSlot %= 4;
				var entities = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Slot).NoneOf(LudoMatcher.Winner));
				foreach (var entity in entities)
				{
					if (entity.slot.value == nextSlot)
					{
						entity.isPlayerTurn = true;
						entity.isEnableRoll = true;
						entity.ReplacePlayerTurnCount(entity.playerTurnCount.value + 1);
						return;
					}
				}
			}
		}
		
		protected internal void RollDice(LudoEntity ludoEntity)
		{
			// Clearing roll first stops a second roll before the move.
			ludoEntity.isEnableRoll = false;

			var diceNumber = Singleton.GetAvailableMoves(ludoEntity.playerId.Value).Random();
			// The roll history grows with every roll and feeds the two-6 rule in
			// GetAvailableMoves.
			ludoEntity.previousDiceNumbers.Value.Add(diceNumber);
			ludoEntity.ReplaceLastDiceNumber(diceNumber);
			ludoEntity.isRollDice = true;

			var playerTokens = ludoEntity.tokens.Value;
			var anyHint = false;
			
			playerTokens.ForEach(token =>
			{
				var newPosition = Singleton.GetNewTokenPosition(token, diceNumber);
				// Only tokens that can move are hinted; for example, on a 4 a token at 0 gets no
				// hint.
				token.hint = newPosition != -1;
				if (token.hint)
				{
					// Landing on a safe square captures nothing; otherwise the landing square is
					// converted with this player's slot for the capture check.
					var killedToken = token.IsSafePosition(newPosition)
						? null
						: Singleton.GetKilledTokenIfExist(ludoEntity.playerId.Value,
							token.GetGlobalPosition(ludoEntity.slot.value, newPosition));

					var hintData = new HintData
					{
						position = newPosition,
						prevPosition = token.position,
						killPlayerId = "",
						killTokenId = -1
					};
					// killPlayerId "" and killTokenId -1 mean no capture, and both move paths test
					// killTokenId against -1.
					if (killedToken != null)
					{
						hintData.killPlayerId = killedToken.playerId;
						hintData.killTokenId = killedToken.id;
					}

					token.hintData = hintData;
					anyHint = true;
				}
			});
			// Replacing the component, even with the same list, raises the replaced event, which
			// is how the new hints reach the systems watching tokens.
			ludoEntity.ReplaceTokens(playerTokens);
			
			// With no movable token the turn passes at once, without waiting for a move.
			if (!anyHint)
			{
				ludoEntity.isPlayerTurn = false;
				Singleton.NextPlayer(ludoEntity.slot.value);
			}
		}

		/// <summary>
		/// Applies the move using the HintData stored by RollDice, so the token must have been
		/// hinted by this player's last roll. It captures if a capture was recorded, awards a rank
		/// when all the player's tokens are at Token.WonPosition, and then either passes the turn
		/// or grants another one.
		/// </summary>
		protected internal void MoveToken(LudoEntity ludoEntity, int tokenNumber)
		{
			// reset hints
			ludoEntity.isPlayerTurn = false;
			ludoEntity.isEnableRoll = false;
			ludoEntity.isMoveToken = false;
			ludoEntity.isRollDice = false;
			
			var playerTokens = ludoEntity.tokens.Value;
			var diceNumber = ludoEntity.lastDiceNumber.Value;
			var moveToken = playerTokens.Find(x => x.id == tokenNumber);
			var hintData = moveToken.hintData;
			moveToken.prevPosition = moveToken.position;
			moveToken.position = hintData.position;
			if (hintData.killTokenId != -1)
			{
				var killedPlayer = _contexts.ludo.GetEntityWithPlayerId(hintData.killPlayerId);
				var killedToken = killedPlayer.tokens.Value.Find(x => x.id == hintData.killTokenId);
				// The captured token's delayCount is the number of steps the mover took; for
				// example, moving from 10 to 14 gives 4.
				killedToken.delayCount = moveToken.position - moveToken.prevPosition;
				killedToken.prevPosition = killedToken.position;
				killedToken.position = 0;
				killedToken.move = true;
				// Replaced on the other player's entity so that changes to that entity's tokens
				// become visible.
				killedPlayer.ReplaceTokens(killedPlayer.tokens.Value);
			}

			// Check winner
			if (playerTokens.All(x => x.position == Token.WonPosition))
			{
				ludoEntity.isWinner = true;

				// The first finisher gets 1, the next gets 2, and so on, because each rank is
				// removed once awarded.
				var winningRank = _ranks.First();
				ludoEntity.ReplaceWinRank(winningRank);
				_ranks.Remove(winningRank);
			}

			// move to next player.
			if (ludoEntity.isWinner 
				|| (diceNumber != 6 
					&& hintData.killTokenId == -1 
					&& moveToken.position != Token.WonPosition))
			{
				// The turn passes on a win, or when the roll was not 6, nothing was captured and
				// the token did not reach Token.WonPosition. Otherwise the same player rolls
				// again. When only one non-winner remains, NextPlayer is skipped.
				var stillPlayersLeft = _contexts.ludo.GetEntities(LudoMatcher.AllOf(LudoMatcher.Player).NoneOf(LudoMatcher.Winner)).Length;
				if (stillPlayersLeft != 1)
				{
					Singleton.NextPlayer(ludoEntity.slot.value);
				}
			}
			else
			{
				// same player turn again
				ludoEntity.isPlayerTurn = true;
				ludoEntity.isEnableRoll = true;
				ludoEntity.ReplacePlayerTurnCount(ludoEntity.playerTurnCount.value + 1);	
			}
		
			// update tokens
			playerTokens.ForEach(x =>
			{
				// Clears every hint and move flag, then flags only the moved token below.
				x.move = false;
				x.hint = false;
				x.hintData = null;
			});
			moveToken.move = true;
			ludoEntity.ReplaceTokens(playerTokens);
		}
		
		/// <summary>
		/// Picks a robot move among the hinted tokens, in this order: a capture, then a token
		/// leaving position 0, then one landing on a safe square. Failing those, it picks a random
		/// hinted token about 40% of the time and otherwise the token with the highest hinted
		/// position. It returns null when no token is hinted.
		/// </summary>
		protected internal Token ChooseBestTokenForRobot(LudoEntity ludoEntity)
		{
			var hintTokens = ludoEntity.tokens.Value.FindAll(x=> x.hint);
			if (hintTokens.Count < 1)
				return null;
				
			var killTokenExists = hintTokens.Find(x => x.hintData.killTokenId != -1);
			if (killTokenExists != null)
			{
				return killTokenExists;
			}
			
			var tokenExists = hintTokens.Find(x => x.position == 0);
			if (tokenExists != null)
			{
				return tokenExists;
			}
			
			var safePositionExists = hintTokens.Find(x => x.IsSafePosition(x.hintData.position));
			if (safePositionExists != null)
			{
				return safePositionExists;
			}

			var chance = Random.Range(0f, 1f);
			if (chance <= 0.4f)
			{
				return hintTokens.Random();
			}
			
			return hintTokens.MaxBy(x => x.hintData.position);
		}
	}
}
