/// <summary>
/// Holds the match-wide singleton records, each stored as the one entity in the context that
/// carries a given component: configuration, the list of seat view holders, the local seat number,
/// the pot text label and the TeenPattiRefs object, plus PlayerSelf and Room as bare flags. Every
/// accessor finds its entity through a group lookup, so a record exists exactly when that entity
/// exists. Set creates the entity and refuses to create a second one. Replace updates the existing
/// entity or falls back to Set. Remove destroys the holding entity. Callers therefore check the has
/// or is property before reading or removing.
/// </summary>
public sealed class LudoContext : Entitas.Context<LudoEntity> {

    /// <summary>
    /// GetSingleEntity returns null when no entity has Configs and throws when more than one does,
    /// which is why SetConfigs refuses to add a second holder; every singleton below relies on the
    /// same rule.
    /// </summary>
    public LudoEntity configsEntity { get { return GetGroup(LudoMatcher.Configs).GetSingleEntity(); } }
    /// <summary>
    /// Reads through configsEntity with no null check, so use it only once hasConfigs is true; the
    /// same holds for ludoSlots, mySlot, potAmount and teenPattiRefs.
    /// </summary>
    public ConfigsComponent configs { get { return configsEntity.configs; } }
    public bool hasConfigs { get { return configsEntity != null; } }

    /// <summary>
    /// Throws instead of overwriting, so it fits one-time setup; code that may run twice should
    /// call ReplaceConfigs.
    /// </summary>
    public LudoEntity SetConfigs(Ludo.Configs newValue) {
        if (hasConfigs) {
            throw new Entitas.EntitasException("Could not set Configs!\n" + this + " already has an entity with ConfigsComponent!",
                "You should check if the context already has a configsEntity before setting it or use context.ReplaceConfigs().");
        }
        var entity = CreateEntity();
        entity.AddConfigs(newValue);
        return entity;
    }

    public void ReplaceConfigs(Ludo.Configs newValue) {
        var entity = configsEntity;
        if (entity == null) {
            entity = SetConfigs(newValue);
        } else {
            // Replacing on the existing entity, instead of creating a new one, keeps exactly one
            // holder, so the group lookup never finds two.
            entity.ReplaceConfigs(newValue);
        }
    }

    public void RemoveConfigs() {
        // Destroys the whole holding entity, not only the component, and dereferences
        // configsEntity directly, so it requires hasConfigs to be true; the other Remove methods
        // work the same way.
        configsEntity.Destroy();
    }

    public LudoEntity ludoSlotsEntity { get { return GetGroup(LudoMatcher.LudoSlots).GetSingleEntity(); } }
    public LudoSlotsComponent ludoSlots { get { return ludoSlotsEntity.ludoSlots; } }
    public bool hasLudoSlots { get { return ludoSlotsEntity != null; } }

    public LudoEntity SetLudoSlots(System.Collections.Generic.List<LudoPlayerViewHolder> newValue) {
        if (hasLudoSlots) {
            throw new Entitas.EntitasException("Could not set LudoSlots!\n" + this + " already has an entity with LudoSlotsComponent!",
                "You should check if the context already has a ludoSlotsEntity before setting it or use context.ReplaceLudoSlots().");
        }
        var entity = CreateEntity();
        entity.AddLudoSlots(newValue);
        return entity;
    }

    public void ReplaceLudoSlots(System.Collections.Generic.List<LudoPlayerViewHolder> newValue) {
        var entity = ludoSlotsEntity;
        if (entity == null) {
            entity = SetLudoSlots(newValue);
        } else {
            entity.ReplaceLudoSlots(newValue);
        }
    }

    public void RemoveLudoSlots() {
        ludoSlotsEntity.Destroy();
    }

    public LudoEntity mySlotEntity { get { return GetGroup(LudoMatcher.MySlot).GetSingleEntity(); } }
    public MySlotComponent mySlot { get { return mySlotEntity.mySlot; } }
    public bool hasMySlot { get { return mySlotEntity != null; } }

    public LudoEntity SetMySlot(int newValue) {
        if (hasMySlot) {
            throw new Entitas.EntitasException("Could not set MySlot!\n" + this + " already has an entity with MySlotComponent!",
                "You should check if the context already has a mySlotEntity before setting it or use context.ReplaceMySlot().");
        }
        var entity = CreateEntity();
        entity.AddMySlot(newValue);
        return entity;
    }

    public void ReplaceMySlot(int newValue) {
        var entity = mySlotEntity;
        if (entity == null) {
            // Example: ReplaceMySlot(2) on an empty context goes through SetMySlot and creates a
            // holder with 2; a later ReplaceMySlot(3) finds that holder and changes it to 3 on the
            // same entity.
            entity = SetMySlot(newValue);
        } else {
            entity.ReplaceMySlot(newValue);
        }
    }

    public void RemoveMySlot() {
        mySlotEntity.Destroy();
    }

    public LudoEntity playerSelfEntity { get { return GetGroup(LudoMatcher.PlayerSelf).GetSingleEntity(); } }
    public bool isPlayerSelf { get { return playerSelfEntity != null; }
        set {
            var entity = playerSelfEntity;
            // Acts only when the requested value differs from the current one, so setting true
            // twice does not create a second flagged entity that would make the single-entity
            // lookup throw; isRoom follows the same rule.
            if (value != (entity != null)) {
                if (value) {
                    // The flag is set on a freshly created entity, and nothing else is added to it
                    // here.
                    CreateEntity().isPlayerSelf = true;
                } else {
                    // Clearing the flag destroys the flagged entity outright, along with any other
                    // component added to it elsewhere.
                    entity.Destroy();
                }
            }
        }
    }

    public LudoEntity potAmountEntity { get { return GetGroup(LudoMatcher.PotAmount).GetSingleEntity(); } }
    public PotAmountComponent potAmount { get { return potAmountEntity.potAmount; } }
    public bool hasPotAmount { get { return potAmountEntity != null; } }

    public LudoEntity SetPotAmount(TMPro.TextMeshProUGUI newValue) {
        if (hasPotAmount) {
            throw new Entitas.EntitasException("Could not set PotAmount!\n" + this + " already has an entity with PotAmountComponent!",
                "You should check if the context already has a potAmountEntity before setting it or use context.ReplacePotAmount().");
        }
        var entity = CreateEntity();
        entity.AddPotAmount(newValue);
        return entity;
    }

    public void ReplacePotAmount(TMPro.TextMeshProUGUI newValue) {
        var entity = potAmountEntity;
        if (entity == null) {
            entity = SetPotAmount(newValue);
        } else {
            entity.ReplacePotAmount(newValue);
        }
    }

    public void RemovePotAmount() {
        potAmountEntity.Destroy();
    }

    public LudoEntity roomEntity { get { return GetGroup(LudoMatcher.Room).GetSingleEntity(); } }
    public bool isRoom { get { return roomEntity != null; }
        set {
            var entity = roomEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isRoom = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public LudoEntity teenPattiRefsEntity { get { return GetGroup(LudoMatcher.TeenPattiRefs).GetSingleEntity(); } }
    public TeenPattiRefsComponent teenPattiRefs { get { return teenPattiRefsEntity.teenPattiRefs; } }
    public bool hasTeenPattiRefs { get { return teenPattiRefsEntity != null; } }

    public LudoEntity SetTeenPattiRefs(Refs newValue) {
        if (hasTeenPattiRefs) {
            throw new Entitas.EntitasException("Could not set TeenPattiRefs!\n" + this + " already has an entity with TeenPattiRefsComponent!",
                "You should check if the context already has a teenPattiRefsEntity before setting it or use context.ReplaceTeenPattiRefs().");
        }
        var entity = CreateEntity();
        entity.AddTeenPattiRefs(newValue);
        return entity;
    }

    public void ReplaceTeenPattiRefs(Refs newValue) {
        var entity = teenPattiRefsEntity;
        if (entity == null) {
            entity = SetTeenPattiRefs(newValue);
        } else {
            entity.ReplaceTeenPattiRefs(newValue);
        }
    }

    public void RemoveTeenPattiRefs() {
        teenPattiRefsEntity.Destroy();
    }

    /// <summary>
    /// Sizes every entity for LudoComponentsLookup.TotalComponents component slots and starts
    /// creation indices at 0. The ContextInfo name and component arrays label entities and
    /// components by index in messages and debugging. SafeAERC records which owners retain each
    /// entity, and the last delegate builds each new LudoEntity.
    /// </summary>
    public LudoContext()
        : base(
            LudoComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Ludo",
                LudoComponentsLookup.componentNames,
                LudoComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new LudoEntity()
        ) {
    }
}
