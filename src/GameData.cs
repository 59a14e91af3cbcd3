/*
 * Holds static settings for the next match, written by one entry method per mode before play.
 * Every entry method first runs Reset, which clears Reconnect, Robot, Offline and PrivateRoom.
 * PlayerCount, EntryFee, PrivateCode, Points, SelectedColor and offlineNames are not reset, so
 * they keep earlier values unless the chosen mode writes them.
 */
using Ludo.Data;
using System.Collections.Generic;

public static class GameData
{

    public static Color SelectedColor = Color.Blue;
    public static bool Reconnect;
    public static bool PrivateRoom;
    public static string PrivateCode;   // Room ID
    public static int PlayerCount;      // Num players

    public static int EntryFee;     // Entry fee of Room

    public static bool Offline;
    public static bool Robot;
    public static int Points;
    public static List<string> offlineNames;
    public static void PlayWithRobot(int playerCount)
    {
        PassAndPlay(playerCount, null);
        // Robot must be set after PassAndPlay, which clears it; in the opposite order Robot would
        // end up false.
        Robot = true;
    }

    public static void PassAndPlay(int playerCount, List<string> names = null)
    {
        Reset();
        Offline = true;
        Robot = false;
        PlayerCount = playerCount;
        offlineNames = names;
    }

    public static void PlayWithFriend(string privateCode, int playerCount, int selectedEntryAmount)
    {
        Reset();
        PrivateRoom = true;
        PrivateCode = privateCode;
        EntryFee = selectedEntryAmount;
        PlayerCount = playerCount;
    }

    public static void PlayOnline(int playerCount, int fee)
    {
        Reset();
        PrivateRoom = false;
        PlayerCount = playerCount;
        EntryFee = fee;
    }
    public static void PlayRummyOnline(int points)
    {
        Reset();
        Points = points;
    }

    public static void ReconnectGame(bool isPrivateRoom)
    {
        Reset();
        Reconnect = true;
        PrivateRoom = isPrivateRoom;
    }

    static void Reset()
    {
        Reconnect = false;
        Robot = false;
        Offline = false;
        PrivateRoom = false;
    }
}
