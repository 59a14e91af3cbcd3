/*
 * Turns Rummy button-click entities into actions. Each collected entity plays the click sound, and
 * its ButtonClick value is cast to ButtonType. The matching case either queues a scene change plus
 * a leave-room command in the network context, or sends a server request through
 * NetworkEntityService. The click entity is then flagged for destruction, so each click is handled
 * once.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Rummy
{
    public class ButtonClickHandleSystem : ReactiveSystem<RummyEntity>
    {
        private readonly Contexts _contexts;

        public ButtonClickHandleSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.ButtonClick);
        }

        /// <summary>
        /// The collector reacts when ButtonClick is added, and this recheck drops entities that
        /// lost the component before Execute ran.
        /// </summary>
        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasButtonClick;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                AudioService.Singleton.Play(SoundType.ButtonClick);
                // The stored value is cast, so a value outside ButtonType matches no case, and
                // only the sound and the destruction happen.
                var buttonType = (ButtonType) entity.buttonClick.value;
                
                switch (buttonType)
                {
                    case ButtonType.BackToLobby:
                        // The scene to load is set before the leave command is created. Going back
                        // to the lobby and changing table both leave the room and differ only in
                        // which scene follows.
                        _contexts.network.ReplaceSceneToLoad("Dashboard");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;

                    case ButtonType.ChangeTable:
                        _contexts.network.ReplaceSceneToLoad("Rummy");
                        _contexts.network.CreateEntity().isLeaveRoomCommand = true;
                        break;
                    case ButtonType.RequestCardStack:
                        // Drawing sends RequestCard with a "from" key naming the source: Stock
                        // here and Discard in the next case.
                        SFSObject stackObj = new SFSObject();
                        stackObj.PutUtfString("from","Stock");
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.RequestCard,stackObj);
                        break;
                    case ButtonType.RequestCardDiscardPile:
                        SFSObject discardObj = new SFSObject();
                        discardObj.PutUtfString("from","Discard");
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.RequestCard,discardObj);
                        break;
                    case ButtonType.SitOut:
                        // Sit out and sit in both send the SIT_OUT command, and only the isSitOut
                        // flag differs.
                        SFSObject sitOutObj = new SFSObject();
                        sitOutObj.PutBool("isSitOut",true);
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SIT_OUT,sitOutObj);
                        break;
                    case ButtonType.SitIn:
                        SFSObject sitInObj = new SFSObject();
                        sitInObj.PutBool("isSitOut",false);
                        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.SIT_OUT,sitInObj);
                        break;
                }

                entity.isDestroy = true;
            });
        }
    }
}
