/*
 * Base view that links its GameObject to an Entitas entity and unlinks it before destroying
 * itself.
 */
using Entitas.Unity;
using UnityEngine;

public class View : MonoBehaviour, IView
{
    public virtual void Link(Entitas.IEntity entity)
    {
        gameObject.Link(entity);
    }

    protected virtual void destroy()
    {
        gameObject.Unlink();
        Destroy(gameObject);
    }
}
