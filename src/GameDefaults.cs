/*
 * Values shared across scenes: the login token sent with every REST call, the push id, the
 * support contacts and game settings that the app_version answer brings.
 */
using System;

public static class GameDefaults
{
    public static string FireBaseToken;
    public static string AUTH_KEY => FireBaseToken;
    public static string PUSHID;
    public static string WHATSUPNO;
    public static string TOLLFREENO;
    public static string CONTACTEMAIL;
    public static bool VIBRATION = true;
    public static int AdminFee;
    public static gameSettings game_settings = new gameSettings();

    public static event Action WhatsAppNumberUpdate;
    public static event Action TollFreeNumberUpdate;

    public static void RaiseContactUpdates()
    {
        WhatsAppNumberUpdate?.Invoke();
        TollFreeNumberUpdate?.Invoke();
    }
}
