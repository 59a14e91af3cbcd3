/*
 * Carries out LeaveRoomCommand entities by leaving game rooms, clearing the local user's variables
 * and loading the scene stored in the network context.
 */
using System.Collections.Generic;
using Entitas;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine.SceneManagement;

public class LeaveRoomSystem : ReactiveSystem<NetworkEntity>
{
    private readonly Contexts _contexts;

    public LeaveRoomSystem(Contexts contexts) : base(contexts.network)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<NetworkEntity> entities)
    {
        entities.ForEach(entity =>
        {
            Sfs2X.SmartFox sfs = _contexts.network.connection.value;
            // Only non-lobby rooms are left, so the client stays in "The Lobby".
            sfs.JoinedRooms.FindAll(x => x.Name != "The Lobby").ForEach(x =>
            {
                sfs.Send(new LeaveRoomRequest(x));

            });
            sfs.MySelf.GetVariables().ForEach(x => sfs.MySelf.SetVariable(new SFSUserVariable(x.Name, null)));
            // sceneToLoad must be set before the command is raised; BaseNetworkSystem's timeout
            // path replaces it before creating the command entity.
            SceneManager.LoadScene(_contexts.network.sceneToLoad.value);
        });

    }

    protected override bool Filter(NetworkEntity entity) => entity.isLeaveRoomCommand;

    protected override ICollector<NetworkEntity> GetTrigger(IContext<NetworkEntity> context) => context.CreateCollector(NetworkMatcher.LeaveRoomCommand);
}
