/*
 * Plays robot turns. When a collected entity is a robot that has the turn, it waits two seconds
 * and rolls through OfflineService. If the robot still has the turn after the roll, it waits two
 * more seconds and moves the token chosen by ChooseBestTokenForRobot. The move is applied here on
 * cloned tokens, and the turn then passes or repeats under the same rule as MoveToken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Entitas;
using Ludo;
using Offline;
using UnityEngine;

namespace Offline
{
public class RobotSystem : ReactiveSystem<LudoEntity> {

	private Contexts _contexts;
	
	public RobotSystem(Contexts contexts) : base(contexts.ludo)
	{
		_contexts = contexts;
	}

	protected override void Execute(List<LudoEntity> entities)
	{
		// The lambda is async, so ForEach does not wait for it, and each robot turn goes on after
		// Execute has returned.
		entities.ForEach(async entity =>
		{
			if (entity.isPlayerTurn && entity.isRobot)
			{
				await AutoTurn(entity);
			}
		});
	}

	protected override bool Filter(LudoEntity entity)
	{
		// Accepts every entity, because AddedOrRemoved also collects entities that lost
		// PlayerTurn; the turn and robot check is done in Execute.
		return true;
	}

	protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
	{
		return context.CreateCollector(LudoMatcher
			.AllOf(
				LudoMatcher.Player, 
				LudoMatcher.LudoPlayerView,
				LudoMatcher.PlayerTurn,
				LudoMatcher.PlayerTurnCount
				).AddedOrRemoved());
	}

	private async Task AutoTurn(LudoEntity playerEntity)
	{
		await Task.Delay(TimeSpan.FromSeconds(2));
		OfflineService.Singleton.RollDice(playerEntity);
		
		 // RollDice clears isPlayerTurn when no token can move, so the move step runs only after a
		 // roll that hinted at least one token.
		 if (playerEntity.isPlayerTurn)
		 {
		 	await Task.Delay(TimeSpan.FromSeconds(2));
		 	
		 	var tokenToMove = OfflineService.Singleton.ChooseBestTokenForRobot(playerEntity);
		 	if (tokenToMove != null)
		 	{
		 		// reset hints
		 		playerEntity.isPlayerTurn = false;
		 		playerEntity.isEnableRoll = false;
		 		playerEntity.isMoveToken = false;
		 		playerEntity.isRollDice = false;        			
		    
				var playerTokens = playerEntity.tokens.Value;
				var moveToken = playerTokens.Find(x => x.id == tokenToMove.id);
				// The clone is what ends up in the list: the original is removed and the clone
				// added below.
				var newMoveToken = (Token) moveToken.Clone();
				var diceNumber = playerEntity.lastDiceNumber.Value;
				newMoveToken.prevPosition = newMoveToken.position;
				// The position is computed again from the last roll rather than read from
				// hintData.position.
				newMoveToken.position = OfflineService.Singleton.GetNewTokenPosition(newMoveToken, diceNumber);
				newMoveToken.move = true;
				newMoveToken.hint = false;

				// kill user
				var hintData = newMoveToken.hintData;
				// Uses the capture recorded by RollDice; the captured token's delayCount below is
				// the number of steps moved.
				if (hintData.killTokenId != -1)
				{
					var otherPlayer = _contexts.ludo.GetEntityWithPlayerId(hintData.killPlayerId);
					var otherPlayerTokens = otherPlayer.tokens.Value;
					var killedUserToken = otherPlayerTokens.Find(x => x.id == hintData.killTokenId);
					var killedUserNewToken = (Token)killedUserToken.Clone();
					killedUserNewToken.delayCount = newMoveToken.position - newMoveToken.prevPosition;
					killedUserNewToken.prevPosition = killedUserNewToken.position;
					killedUserNewToken.position = 0;
					killedUserNewToken.move = true;
					otherPlayerTokens.Remove(killedUserToken);
					otherPlayerTokens.Add(killedUserNewToken);
					otherPlayer.ReplaceTokens(otherPlayerTokens);
				}
				
				// Next
				if (diceNumber != 6 
				    && hintData.killTokenId == -1 
				    && newMoveToken.position != Token.WonPosition)
				{
					// A 6, a capture or reaching Token.WonPosition keeps the turn and raises the
					// turn count; otherwise the next slot takes over.
					OfflineService.Singleton.NextPlayer(playerEntity.slot.value);
				}
				else
				{
					playerEntity.isPlayerTurn = true;
					playerEntity.isEnableRoll = true;
					playerEntity.ReplacePlayerTurnCount(playerEntity.playerTurnCount.value + 1);	
				}
				
				// Clears the flags on all tokens, including the original before it is swapped for
				// the clone.
				playerTokens.ForEach(x =>
				{
					x.move = false;
					x.hint = false;
					x.hintData = null;
				});
				playerTokens.Remove(moveToken);
				playerTokens.Add(newMoveToken);

				if (playerTokens.All(x => x.position == Token.WonPosition))
				{
					// Setting the Winner flag here is what WinUISystem reacts to.
					playerEntity.isWinner = true;
				}
				
				playerEntity.ReplaceTokens(playerTokens);
		 	}
		 }
	}
}
}
