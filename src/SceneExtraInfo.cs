/*
 * Static values carried across scene loads: the chosen game and sub-game, a room to rejoin, stake
 * limits, the selected amount and table sprites.
 */
using UnityEngine;

public class SceneExtraInfo
{
    public static string gameName;
    public static string subGameName;
    public static string roomToJoin;// For rejoining particular game
    public static int maxLimit;
    public static int minLimit;
    public static int selectedAmount;
    public static Sprite background;
    public static Sprite table;
}
