// Replacement for Entitas.Unity's entity link: gameObject.Link(entity) adds an EntityLink that
// retains the entity until gameObject.Unlink() releases it.
using System;
using UnityEngine;

namespace Entitas.Unity
{
    public class EntityLink : MonoBehaviour
    {
        /// <summary>
        /// Entitas' EntityLink exposes the linked entity through an entity property, but this stub
        /// keeps it private with no getter.
        /// </summary>
        IEntity _entity;

        public void Link(IEntity entity)
        {
            if (_entity != null)
                throw new Exception("EntityLink is already linked to " + _entity + "!");
            _entity = entity;
            _entity.Retain(this);
        }

        public void Unlink()
        {
            if (_entity == null)
                throw new Exception("EntityLink is not linked to an entity!");
            _entity.Release(this);
            _entity = null;
        }
    }

    public static class EntityLinkExtension
    {
        public static EntityLink Link(this GameObject gameObject, IEntity entity)
        {
            var link = gameObject.GetComponent<EntityLink>();
            if (link == null) link = gameObject.AddComponent<EntityLink>();
            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject)
        {
            gameObject.GetComponent<EntityLink>().Unlink();
        }
    }
}
