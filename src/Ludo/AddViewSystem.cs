/*
 * Creates a game object for any ludo entity given an Asset that has no View yet. The Asset value
 * is used as a Resources prefab path, and the instance is placed under the scene object named
 * "GamePlay". Its IView component is linked back to the entity and stored as the entity's View.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Ludo
{
    public class AddViewSystem : ReactiveSystem<LudoEntity>
    {
        private readonly Transform _parent;

        public AddViewSystem(Contexts context) : base(context.ludo)
        {
            // The "GamePlay" object must exist in the scene when the system is constructed,
            // because its transform is looked up once here.
            _parent = GameObject.Find("GamePlay").transform;
        }

        protected override ICollector<LudoEntity> GetTrigger(IContext<LudoEntity> context)
        {
            return context.CreateCollector(LudoMatcher.Asset);
        }

        protected override bool Filter(LudoEntity entity)
        {
            // Entities that already have a View are filtered out, so a replaced Asset does not
            // create a second instance.
            return entity.hasAsset && !entity.hasView;
        }

        protected override void Execute(List<LudoEntity> entities)
        {
            foreach (var e in entities)
            {
                e.AddView(InstantiateView(e));
            }
        }

        private IView InstantiateView(LudoEntity entity)
        {
            var prefab = Resources.Load<GameObject>(entity.asset.value);
            var view = Object.Instantiate(prefab, _parent).GetComponent<IView>();
            view.Link(entity);
            return view;
        }
    }
}
