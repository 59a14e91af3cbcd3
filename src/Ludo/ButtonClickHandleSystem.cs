/*
 * Handles button-press entities in the ludo context. For each one it plays the click sound, acts
 * on the button type and then flags the entity for destruction. Both leave actions set the scene
 * to load in the network context and create a leave-room command entity there.
 */
using System.Collections.Generic;
using Entitas;

namespace Ludo
{
    public class ButtonClickHandleSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Contexts _contexts;

        public ButtonClickHandleSystem(Contexts contexts) : base(contexts.ludo)
        {
            _contexts = contexts;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.ButtonClick);
        }

        protected override bool Filter(LudoEntity entity)
        {
            return entity.hasButtonClick;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            entities.ForEach(entity =>
            {
                AudioService.Singleton.Play(SoundType.ButtonClick);
                // The stored value is cast to ButtonType. Values with no case here only play the
                // sound and get destroyed.
                switch ((ButtonType) entity.buttonClick.value)
                {
                    case ButtonType.BackToLobby:
                        // BackToLobby and ChangeTable differ only in the scene name: "Dashboard"
                        // returns to the lobby, while "Ludo" reloads this game scene for a new
                        // table.
                        _contexts.network.ReplaceSceneToLoad("Dashboard");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;
                    case ButtonType.ChangeTable:
                        _contexts.network.ReplaceSceneToLoad("Ludo");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;
                }

                // Runs for every button type, so each click entity is consumed exactly once.
                entity.isDestroy = true;
            });
        }
    }
}
