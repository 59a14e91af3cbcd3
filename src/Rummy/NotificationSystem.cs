/*
 * Turns each server notification entity into Rummy-context commands and UI changes, then destroys
 * the notification. Messages are matched by key in a fixed order: game-state first, then
 * take_card, then discard_card. A message carrying several of these keys is handled only by the
 * first match. Game states map to one-shot entities flagged for destruction (reset, countdown,
 * result, game over, running) or to Distribute and Declaring flag entities. They also toggle the
 * waiting and declaring panels, and other systems and RummyPlayerView react to the entities
 * created here.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;

namespace Rummy
{
    public class NotificationSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public NotificationSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                ISFSObject dataObj = entity.notification.value;
                if (dataObj.ContainsKey("game-state"))
                {
                    string gameState = dataObj.GetUtfString("game-state");
                    // time is read for every game-state message, though only CountDown uses it.
                    int time = dataObj.GetInt("time");
                    // Both panels are hidden before the switch so each state starts with neither
                    // showing. Stop and Declaring re-show the one they need, and an unrecognised
                    // state leaves both hidden.
                    _contexts.rummy.refs.Value.DeclaringPanel.SetActive(false);
                    _contexts.rummy.refs.Value.waitingForPlayerPanel.SetActive(false);
                    switch (gameState)
                    {
                        case "Stop":
                        {
                            // Stop, Start and CountDown each emit a ResetGame pulse;
                            // RummyPlayerView's AnyResetGame listener then stops its timer and
                            // hides the crown.
                            RummyEntity resetGameEntity = _contexts.rummy.CreateEntity();
                            resetGameEntity.isResetGame = true;
                            resetGameEntity.isDestroy = true;
                            _contexts.rummy.refs.Value.waitingForPlayerPanel.SetActive(true);
                            break;
                        }
                        case "Start":
                        {
                            RummyEntity resetGameEntity = _contexts.rummy.CreateEntity();
                            resetGameEntity.isResetGame = true;
                            resetGameEntity.isDestroy = true;
                            break;
                        }
                        case "CountDown":
                        {
                            RummyEntity resetGameEntity = _contexts.rummy.CreateEntity();
                            resetGameEntity.isResetGame = true;
                            resetGameEntity.isDestroy = true;
                            // The countdown length is the message's time value.
                            _contexts.rummy.CreateEntity().AddStartCountDown(time);
                            break;
                        }
                        case "Distribute":
                        {
                            _contexts.rummy.CreateEntity().isDistributeCard = true;
                            break;
                        }
                        case "Declaring":
                        {
                            _contexts.rummy.CreateEntity().isDeclaring = true;
                            // Shown only when the self player exists and is active, as checked by
                            // IsActiveSelf.
                            ShowDeclaringPanel();
                            break;
                        }
                        case "Result":
                        {
                            // A GameOver entity is created for every Result, whatever game_over
                            // says. The flag only goes into the ResultDeclareCommand.
                            // GameOverSystem then clears all turns, and the views stop their
                            // progress bars.
                            bool gameOver = dataObj.GetBool("game_over");
                            RummyEntity resultDeclareEntity = _contexts.rummy.CreateEntity();
                            resultDeclareEntity.AddResultDeclareCommand(gameOver);
                            resultDeclareEntity.isDestroy = true;

                            RummyEntity gameOverEntity = _contexts.rummy.CreateEntity();
                            gameOverEntity.isGameOver = true;
                            gameOverEntity.isDestroy = true;
                            break;
                        }
                        case "Running":
                        {
                            RummyEntity runningEntity = _contexts.rummy.CreateEntity();
                            runningEntity.isGameRunning = true;
                            runningEntity.isDestroy = true;
                            break;
                        }
                    }
                }
                else if (dataObj.ContainsKey("take_card"))
                {
                    string playerId = dataObj.GetUtfString("id");
                    string from = dataObj.GetUtfString("from");
                    // card is optional; null means the message carried no card.
                    string card = dataObj.ContainsKey("card") ? dataObj.GetUtfString("card") : null;
                    RummyEntity takeCardEntity = _contexts.rummy.CreateEntity();
                    takeCardEntity.AddTakeCardCommand(playerId, from, card);
                    takeCardEntity.isDestroy = true;
                }
                else if (dataObj.ContainsKey("discard_card"))
                {
                    string playerId = dataObj.GetUtfString("id");
                    string card = dataObj.GetUtfString("card");
                    RummyEntity discardCardEntity = _contexts.rummy.CreateEntity();
                    discardCardEntity.AddDiscardCardCommand(playerId, card);
                    discardCardEntity.isDestroy = true;
                }

                // The notification is destroyed on every path, including unmatched messages, so
                // each one is handled once.
                entity.isDestroy = true;
            });
        }

        private void ShowDeclaringPanel()
        {
            if (_contexts.rummy.IsActiveSelf())
            {
                _contexts.rummy.refs.Value.DeclaringPanel.SetActive(true);
            }
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasNotification;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AllOf(RummyMatcher.Notification));
        }
    }
}
