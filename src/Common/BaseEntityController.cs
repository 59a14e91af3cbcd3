/*
 * Base MonoBehaviour for scene controllers that run an Entitas feature. A subclass must call
 * base.Start to fetch the shared contexts and then assign systems, because Update and OnDestroy
 * use systems without a null check.
 */
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Sfs2X;
using UnityEngine.UI;
using UnityEngine;
using Entitas.Unity;

namespace Common{
    public class BaseEntityController : MonoBehaviour {

        protected Feature systems;

        protected Contexts contexts;

        protected virtual void Start() 
        {
            contexts = Contexts.sharedInstance;
        }

        protected void Update()
        {
            systems.Execute();
            systems.Cleanup();
        }

        void OnDestroy()
        {
            systems.DeactivateReactiveSystems();
            systems.ClearReactiveSystems();
            systems.TearDown();
        }

        void OnApplicationQuit()
        {
            // The null-conditional call skips disconnecting when no connection has been stored.
            contexts.network.connection.value?.Disconnect();
        }

    }
}
