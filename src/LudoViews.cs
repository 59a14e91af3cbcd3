/*
 * Builds the Ludo feature once in Start. base.Start runs first because the shared contexts must be
 * set before systems are created from them; after that, the base class drives the systems every
 * frame.
 */
using UnityEngine;
using Entitas;
using Common;

public class LudoViews  : BaseEntityController
{

    protected override void Start()
    {
        base.Start();

        // Systems in a Feature run in the order they are added: view creation first, then reactive
        // listeners that update those views, then UI buttons and the splash view, and
        // DestroyableSystem last.
        systems = new Feature("Ludo")
            #region Initialize Systems
            .Add(contexts.CreateSystem<LudoCreatePlayerNameViewSystem>())
            .Add(contexts.CreateSystem<LudoCreatePlayerProfileViewSystem>())
            .Add(contexts.CreateSystem<LudoCreateSlotViewSystem>())
            .Add(contexts.CreateSystem<LudoCreateWinningAmountViewSystem>())
            .Add(contexts.CreateSystem<LudoCreateTimeViewSystem>())
            .Add(contexts.CreateSystem<LudoCreateViewSystem>())
            .Add(contexts.CreateSystem<LudoCreateStateViewSystem>())
            .Add(contexts.CreateSystem<SlotViewSystem>())


            .Add(contexts.CreateReactiveSystem<LudoPlayerNameListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoPlayerProfileViewListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoSlotViewListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoWinningAmountViewListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoTimeoutViewListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoAnyResetGameListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoAnyStateViewListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoAnyStartCountDownListenerSystem>())
            .Add(contexts.CreateReactiveSystem<LudoAnyTimeViewListenerSystem>())
            #endregion

            #region UI Systems
            .Add(contexts.CreateSystem<MusicButtonSystem>())
            .Add(contexts.CreateSystem<SoundButtonSystem>())
            .Add(contexts.CreateSystem<MenuButtonSystem>())

            .Add(contexts.CreateSystem<SplashViewSystem>())
            #endregion

            .Add(contexts.CreateSystem<DestroyableSystem>())
            ;

        // Activating reactive systems before Initialize lets their collectors record entity
        // changes made during initialization, so those changes are handled on the first Execute.
        systems.ActivateReactiveSystems();
        systems.Initialize();
    }
}
