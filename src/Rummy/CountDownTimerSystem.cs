/*
 * Shows the pre-game countdown text while the room's game state is CountDown and its time is above
 * zero, and hides it otherwise. It reacts whenever a room entity gets or replaces GameState or
 * Time.
 */
using System.Collections.Generic;
using Common.Language;
using Entitas;
using UnityEngine;

namespace Rummy
{
    public class CountDownTimerSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;
        private readonly string _gameStartText;

        public CountDownTimerSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
            // The localized template is read once at construction, with an English fallback. {0}
            // takes the remaining seconds, so time 5 gives "Game will start in 5 seconds..".
            _gameStartText = LanguageManager.GetString("game_start_count_down","Game will start in {0} seconds..");
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            var countDownView = _contexts.rummy.refs.Value.countDownView;
            
            entities.ForEach(entity =>
            {
                // Time 0 hides the view even in the CountDown state, so the text never reads zero
                // seconds.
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

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasGameState && entity.hasTime;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(
                RummyMatcher.AllOf(
                    RummyMatcher.Room,
                    RummyMatcher.GameState,
                    RummyMatcher.Time)
            );
        }
    }
}
