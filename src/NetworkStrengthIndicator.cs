/*
 * Turns each ping-pong lag value from the network context into one to four coloured bars, and
 * shows an error toast above showToastAtLag. It then marks the command entity for destruction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NetworkStrengthIndicator : MonoBehaviour, IAnyPingPongCommandListener
{
    public List<Image> strengthBars;

    public int veryPoorLag;
    public int poorLag;
    public int mediumLag;
    public int bestLag;
    public int showToastAtLag;
    public Color disableColor;

    void Start()
    {
        Contexts.sharedInstance.network.CreateEntity().AddAnyPingPongCommandListener(this);
    }

    public void OnAnyPingPongCommand(NetworkEntity entity, int value)
    {
        SetIndicator(value);
        entity.isDestroy = true;
    }

    private void SetIndicator(int lag)
    {
        strengthBars.ForEach(x => x.color = disableColor);
        if (lag > showToastAtLag)
        {
            Toast.Instance.ShowError("Very poor network!!");
        }
        // Thresholds are tested from worst down, so they need veryPoorLag > poorLag > mediumLag.
        // With 500, 300 and 150, a lag of 200 lights three bars. At least four bars must be
        // assigned.
        if (lag > veryPoorLag) strengthBars[0].color = Color.Lerp(Color.red, Color.green, 0);
        else if (lag > poorLag) strengthBars.GetRange(0, 2).ForEach(x => x.color = Color.Lerp(Color.red, Color.green, 0.33f));
        else if (lag > mediumLag) strengthBars.GetRange(0, 3).ForEach(x => x.color = Color.Lerp(Color.red, Color.green, 0.66f));
        else strengthBars.GetRange(0, 4).ForEach(x => x.color = Color.Lerp(Color.red, Color.green, 1));
    }
}
