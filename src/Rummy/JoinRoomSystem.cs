/*
 * Sends the SmartFox join-room extension request when a BootAmountSelected entity appears, then
 * destroys that entity so each selection yields one request. The payload carries the points from
 * GameData, plus the private code for private rooms. It goes out under the public or private
 * command name, over the connection stored in the network context.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Rummy
{
    public class JoinRoomSystem : ReactiveSystem<RummyEntity>
    {
        private const string ReqJoinPublic = "req::join::rummy";
        private const string ReqJoinPrivate = "req::join::rummy::private";
        private readonly Contexts _contexts;

        public JoinRoomSystem(Contexts contexts) : base(contexts.rummy)
        {
            _contexts = contexts;
        }

        protected override void Execute(List<RummyEntity> entities)
        {
            entities.ForEach(entity =>
            {
                SFSObject dataObj = new SFSObject();
                if (entity.hasBootAmountSelected)
                {
                    // Points are read from GameData.Points, not from the component;
                    // InitializeNetworkSystem fills the component from that same value.
                    dataObj.PutInt("points", GameData.Points);
                    if (GameData.PrivateRoom)
                    {
                        dataObj.PutUtfString("private_code", GameData.PrivateCode);
                        _contexts.network.connection.value.Send(
                            new ExtensionRequest(ReqJoinPrivate, dataObj));
                    }
                    else
                    {
                        _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPublic, dataObj));
                    }
                }

                // The entity is destroyed whether or not a request went out.
                entity.isDestroy = true;
            });
        }

        protected override bool Filter(RummyEntity entity)
        {
            return entity.hasBootAmountSelected;
        }

        protected override ICollector<RummyEntity> GetTrigger(IContext<RummyEntity> context)
        {
            return context.CreateCollector(RummyMatcher.AnyOf(RummyMatcher.BootAmountSelected));
        }
    }
}
