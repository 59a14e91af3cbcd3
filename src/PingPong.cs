/*
 * Counts the seconds since the last ping-pong command and resets to zero on each one.
 */
using UnityEngine;

public class PingPong : MonoBehaviour, IAnyPingPongCommandListener
{
    private float lastPingPoint;

    private void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnyPingPongCommandListener(this);
    }

    void Update()
    {
        lastPingPoint += Time.deltaTime;
        if (lastPingPoint > 2)
        {
            // disconnected or poor lag
        }
    }

    public void OnAnyPingPongCommand(NetworkEntity entity, int value)
    {
        lastPingPoint = 0;
        // Marks the received command entity for destruction once it has been handled.
        entity.isDestroy = true;
    }
}
