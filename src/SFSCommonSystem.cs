/*
 * Drives the shared SmartFox connection. Each frame, when a non-null connection exists, Execute
 * calls ProcessEvents so queued server events reach their listeners on the main thread. TearDown
 * removes all event listeners from that connection, so handlers added by a scene's systems don't
 * stay registered after it.
 */
using Entitas;
using Sfs2X.Entities.Data;
using System.Linq.Expressions;

public class SFSCommonSystem : ITearDownSystem, IExecuteSystem
{
    private Contexts _contexts;
    public SFSCommonSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Execute()
    {
        if (_contexts.network.hasConnection && _contexts.network.connection.value != null)
        {
            _contexts.network.connection.value.ProcessEvents();
        }
    }

    public void TearDown()
    {
        if (_contexts.network.hasConnection && _contexts.network.connection.value != null)
        {
            _contexts.network.connection.value.RemoveAllEventListeners();
        }
    }
}
