/*
 * Callback contracts for entity change events. Each interface has one method that receives the
 * entity whose component changed; value components also pass the new values, while flag components
 * pass only the entity. Names with Any are for listeners that hear the change on any entity of
 * that context. The Ludo and Rummy prefixes keep apart interfaces that share a component name
 * across the two contexts.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public interface IAnyAssetListener { void OnAnyAsset(LudoEntity entity, string value); }

public interface IAnyDeclaringListener { void OnAnyDeclaring(RummyEntity entity); }

public interface IAnyDistributeCardListener { void OnAnyDistributeCard(RummyEntity entity); }

/// <summary>
/// Network variable events pass the variable name alongside its value, so one listener serves every
/// variable of that type.
/// </summary>
public interface IAnyDoubleVarListener { void OnAnyDoubleVar(NetworkEntity entity, string name, double value); }

public interface IAnyIntVarListener { void OnAnyIntVar(NetworkEntity entity, string name, int value); }

public interface IAnyPingPongCommandListener { void OnAnyPingPongCommand(NetworkEntity entity, int value); }

public interface IAnyPlayerSitOutListener { void OnAnyPlayerSitOut(RummyEntity entity); }

public interface IAnyRoomPotAmountListener { void OnAnyRoomPotAmount(LudoEntity entity, int value); }

public interface IAnySFSArrayVarListener { void OnAnySFSArrayVar(NetworkEntity entity, string name, ISFSArray value); }

public interface IAnySFSObjectVarListener { void OnAnySFSObjectVar(NetworkEntity entity, string name, ISFSObject value); }

/// <summary>
/// Passes the selected Rummy card views themselves as a list.
/// </summary>
public interface IAnySelectedCardsListener { void OnAnySelectedCards(RummyEntity entity, List<Rummy.CardView> value); }

public interface IAnyUserCountListener { void OnAnyUserCount(NetworkEntity entity, int value); }

/// <summary>
/// Without Any, the listener hears only the entity it is registered on.
/// </summary>
public interface IDeclaredListener { void OnDeclared(RummyEntity entity); }

public interface ILudoAnyGameOverListener { void OnAnyGameOver(LudoEntity entity); }

public interface ILudoAnyGameStateListener { void OnAnyGameState(LudoEntity entity, string value); }

public interface ILudoAnyHandIdListener { void OnAnyHandId(LudoEntity entity, string value); }

public interface ILudoAnyResetGameListener { void OnAnyResetGame(LudoEntity entity); }

public interface ILudoAnyRoomBootListener { void OnAnyRoomBoot(LudoEntity entity, int value); }

public interface ILudoAnySlotListener { void OnAnySlot(LudoEntity entity, int value); }

public interface ILudoAnyStartCountDownListener { void OnAnyStartCountDown(LudoEntity entity, int value); }

public interface ILudoAnyTimeListener { void OnAnyTime(LudoEntity entity, int value); }

public interface ILudoPlayerNameListener { void OnPlayerName(LudoEntity entity, string value); }

public interface ILudoPlayerProfilePicListener { void OnPlayerProfilePic(LudoEntity entity, string value); }

/// <summary>
/// Player cards arrive as a single string value.
/// </summary>
public interface IPlayerCardsListener { void OnPlayerCards(RummyEntity entity, string value); }

public interface IPlayerLastActionListener { void OnPlayerLastAction(RummyEntity entity, string value); }

public interface IPlayerPackListener { void OnPlayerPack(RummyEntity entity); }

public interface IPlayerPointsListener { void OnPlayerPoints(RummyEntity entity, int value); }

/// <summary>
/// Has the same method name as the Ludo game-over listener but takes a Rummy entity, so one class
/// can implement both.
/// </summary>
public interface IRummyAnyGameOverListener { void OnAnyGameOver(RummyEntity entity); }

public interface IRummyAnyGameStateListener { void OnAnyGameState(RummyEntity entity, string value); }

public interface IRummyAnyHandIdListener { void OnAnyHandId(RummyEntity entity, string value); }

public interface IRummyAnyResetGameListener { void OnAnyResetGame(RummyEntity entity); }

public interface IRummyAnyRoomBootListener { void OnAnyRoomBoot(RummyEntity entity, int value); }

public interface IRummyAnySlotListener { void OnAnySlot(RummyEntity entity, int value); }

public interface IRummyAnyStartCountDownListener { void OnAnyStartCountDown(RummyEntity entity, int value); }

public interface IRummyAnyTimeListener { void OnAnyTime(RummyEntity entity, int value); }

public interface IRummyPlayerNameListener { void OnPlayerName(RummyEntity entity, string value); }

public interface IRummyPlayerProfilePicListener { void OnPlayerProfilePic(RummyEntity entity, string value); }

/// <summary>
/// Ludo timeouts arrive as an int. This interface carries no Ludo prefix because only that context
/// declares it.
/// </summary>
public interface ITimeoutsListener { void OnTimeouts(LudoEntity entity, int value); }
