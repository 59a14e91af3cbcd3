/*
 * Sends a Ludo room-join request to the server extension when a boot amount is selected. The
 * request carries GameData.EntryFee as boot_amount. A private room adds the private code and uses
 * the private join command; otherwise it adds the player count and uses the public one. Entities
 * with only a referral-code command pass the filter but send nothing.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using UnityEngine;
using Entitas;
using Sfs2X.Requests;

public class LudoJoinRoomSystem : ReactiveSystem<LudoEntity>
{
    private const string ReqJoinPublic = "req::join::ludo";
    private const string ReqJoinPrivate = "req::join::private";

    private readonly Contexts _contexts;

    public LudoJoinRoomSystem(Contexts contexts) : base(contexts.ludo)
    {
        _contexts = contexts;
    }

    protected override void Execute(List<LudoEntity> entities)
    {
        entities.ForEach(entity =>
        {
            SFSObject sfsObject = new SFSObject();

            if (entity.hasBootAmountSelected)
            {

                sfsObject.PutInt("boot_amount", GameData.EntryFee);
                if (GameData.PrivateRoom)
                {
                    sfsObject.PutUtfString("private_code", GameData.PrivateCode);
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPrivate, sfsObject));
                }
                else
                {
                    sfsObject.PutInt("max_players", GameData.PlayerCount);
                    _contexts.network.connection.value.Send(new ExtensionRequest(ReqJoinPublic, sfsObject));
                }
            }

            // Every collected entity is marked for destruction, whether or not a request was sent.
            entity.isDestroy = true;
        });
    }

    protected override bool Filter(LudoEntity entity) => entity.hasBootAmountSelected || entity.hasReferralCodeCommand;

    /// <summary>
    /// Fires when either component is added; Filter rechecks at execution, since a component may be
    /// gone by then.
    /// </summary>
    protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context) =>
        context.CreateCollector(LudoMatcher.AnyOf(LudoMatcher.BootAmountSelected, LudoMatcher.ReferralCodeCommand));
}
