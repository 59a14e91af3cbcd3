/*
 * Sends each newly added network entity that has a command and an object message to the server as
 * an Sfs2X ExtensionRequest. The target is the named room when the entity has a room name, and
 * otherwise the last joined room. The request goes out only if that room exists and is joined, and
 * the entity is destroyed either way.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Requests;
using UnityEngine;

namespace Sources.Systems.Common.Network
{
public class ObjectMessageSendSystem : ReactiveSystem<NetworkEntity> {

    readonly Contexts _contexts;

    public ObjectMessageSendSystem(Contexts contexts) : base(contexts.network)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<NetworkEntity> entities)
    {
        entities.ForEach(entity =>
        {         
            var connection = _contexts.network.connection.value;
            var room = entity.hasRoomName ? connection.GetRoomByName(entity.roomName.value) :  connection.LastJoinedRoom;
            if (room != null && room.IsJoined)
            {
                // GetDescription on the command supplies the command name used for the extension
                // request.
                Debug.Log("Extension Request: " + entity.command.value.GetDescription() + " to Room: " + room.Name);
                var request = new ExtensionRequest(
                    entity.command.value.GetDescription(),
                    entity.objectMessage.value,
                    room);
                connection.Send(request);
            }
            else
            {
                Debug.LogError("Fail to send extension request..");
            }
            // The entity is destroyed even when sending fails, so a failed command is not sent
            // again.
            entity.isDestroy = true;
        });
    }

    protected override bool Filter(NetworkEntity entity) {
        return entity.hasObjectMessage && entity.hasCommand;
    }

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) {
        return context.CreateCollector(
            NetworkMatcher.AllOf(new [] {
                NetworkMatcher.ObjectMessage,
                NetworkMatcher.Command,
            }).Added());
    }
}
}
