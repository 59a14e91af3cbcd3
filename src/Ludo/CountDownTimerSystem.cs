/*
 * Shows or hides the pre-game countdown banner from the room's game state and remaining time. It
 * rewrites the banner each time either component is replaced on the room entity.
 */
using System.Collections.Generic;
using Common.Language;
using Entitas;

namespace Ludo
{
    public class CountDownTimerSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;
        private readonly string _gameStartText;

        public CountDownTimerSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
            // The localized template must contain a {0} placeholder, which is filled with the
            // seconds left.
            _gameStartText = LanguageManager.GetString("game_start_count_down", "Game will start in {0} seconds..");
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            // countDownView comes from the unique teenPattiRefs component, which must be present
            // when any room entity is collected.
            var countDownView = _contexts.ludo.teenPattiRefs.value.countDownView;
            entities.ForEach(entity =>
            {
                // For example, state "CountDown" with time 5 shows "Game will start in 5
                // seconds..". A time of 0 or any other state hides the banner, and the string
                // comparison is case-sensitive.
                if (entity.gameState.value == "CountDown" && entity.time.value > 0)
                {
                    countDownView.Show();
                    countDownView.SetText(string.Format(_gameStartText, entity.time.value));
                }
                else
                {
                    countDownView.Hide();
                }
            });
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasGameState && entity.hasTime;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            // Only room entities carrying both components are collected, and replacing either
            // component collects the entity again.
            return context.CreateCollector(LudoMatcher.AllOf(
                LudoMatcher.Room,
                LudoMatcher.GameState, 
                LudoMatcher.Time));
        }
    }
}
