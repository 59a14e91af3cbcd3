/*
 * Turns server notification entities into Ludo game-flow entities and toggles the
 * waiting-for-players panel. Only notifications with a "game-state" key are acted on; the rest,
 * and unknown states, are just destroyed. Stop, Start and CountDown each raise a one-shot
 * ResetGame entity. Only Stop shows the panel, and every other handled state hides it.
 */
using Entitas;
using Sfs2X.Entities.Data;
using UnityEngine;
using Sfs2X.Requests;
using System.Collections.Generic;
using DG.Tweening;

public class LudoNotificationSystem : ReactiveSystem<LudoEntity>
{
    private readonly Contexts _contexts;

    public LudoNotificationSystem(Contexts contexts) : base(contexts.ludo)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        entities.ForEach(entity =>
        {
            ISFSObject responseParams = entity.notification.value;

            if (responseParams.ContainsKey("game-state"))
            {
                string gameState = responseParams.GetUtfString("game-state");
                // Read for every state but used only by CountDown.
                int count = responseParams.GetInt("time");

                switch (gameState)
                {
                    case "Stop":
                        {
                            LudoEntity newEntity = _contexts.ludo.CreateEntity();
                            newEntity.isResetGame = true;
                            newEntity.isDestroy = true;

                            // Stop is the only state that shows the waiting panel.
                            _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(true);
                            break;
                        }

                    case "Start":
                        {
                            LudoEntity newEntity = _contexts.ludo.CreateEntity();
                            newEntity.isResetGame = true;
                            newEntity.isDestroy = true;

                            _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);
                            break;
                        }

                    case "CountDown":
                        {
                            LudoEntity newEntity = _contexts.ludo.CreateEntity();
                            newEntity.isResetGame = true;
                            newEntity.isDestroy = true;

                            // Unlike the reset entity, the countdown entity is not flagged for
                            // destruction here. For example, a time of 10 gives
                            // StartCountDown(10).
                            _contexts.ludo.CreateEntity().AddStartCountDown(count);

                            _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);
                            break;
                        }

                    case "CollectBootAmount":
                        {
                            // The boot value goes into a CollectBootCommand; this state does not
                            // reset the game.
                            int boot = responseParams.GetInt("boot");
                            LudoEntity newEntity = _contexts.ludo.CreateEntity();
                            newEntity.AddCollectBootCommand(boot);
                            newEntity.isDestroy = true;

                            _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);

                            break;
                        }
                    case "Result":
                        {
                            // Result raises two entities: a ResultDeclareCommand holding the
                            // game_over flag, and a separate GameOver marker raised whatever that
                            // flag says.
                            bool gameIsOver = responseParams.GetBool("game_over");

                            LudoEntity newEntity = _contexts.ludo.CreateEntity();
                            newEntity.AddResultDeclareCommand(gameIsOver);
                            newEntity.isDestroy = true;

                            LudoEntity gameEntity = _contexts.ludo.CreateEntity();
                            gameEntity.isGameOver = true;
                            gameEntity.isDestroy = true;

                            _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);

                            break;
                        }
                    case "Running":
                        {
                            LudoEntity newEntity = _contexts.ludo.CreateEntity();
                            // Running raises a one-shot GameRunning entity and hides the waiting
                            // panel.
                            newEntity.isGameRunning = true;
                            newEntity.isDestroy = true;

                            _contexts.ludo.teenPattiRefs.value.waitingForPlayerPanel.SetActive(false);

                            break;
                        }
                }
            }

            // The notification entity is always destroyed, so each notification is handled once.
            entity.isDestroy = true;
        });
    }

    protected override bool Filter(LudoEntity entity) => entity.hasNotification;

    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) => context.CreateCollector(LudoMatcher.Notification);
}
