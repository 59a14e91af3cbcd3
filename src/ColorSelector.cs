/*
 * Gives the local player the colour chosen before the game: the board picture turns a quarter
 * turn per colour so that colour's corner is at the local seat (view seat 0), and each seat takes
 * its colour in board order from there. Every Awake overwrites Instance, so the last one loaded is
 * used.
 */
using UnityEngine;

public class ColorSelector : MonoBehaviour
{
    public static ColorSelector Instance;
    public Transform board;

    private void Awake()
    {
        Instance = this;
    }

    public void SetColor(Ludo.Data.Color color)
    {
        board.localEulerAngles = new Vector3(0, 0, 90f * (int) color);
        var slots = Contexts.sharedInstance.ludo.ludoSlots.value;
        for (var i = 0; i < slots.Count; i++)
        {
            // View seat i holds the board slot mySlot - i (see AddPlayerSystem).
            slots[i].color = (Ludo.Data.Color) (((int) color + 4 - i) % 4);
        }
    }
}
