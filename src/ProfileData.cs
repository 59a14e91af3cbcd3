/*
 * Holds the signed-in player's profile in static fields, which Bind fills in one pass from a
 * SmartFox object. PlayerDetailsVM is a separate serializable record with an id, names, coins,
 * points and a picture link.
 */
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;

[System.Serializable]
public class PlayerDetailsVM
{
    public long id;
    public string userName;
    public string firebaseUserId;
    public int coins;
    public int points;
    public string profileUrl;
}

public static class ProfileData
{
    /// <summary>
    /// Becomes true when Bind starts and is never cleared here.
    /// </summary>
    public static bool Initialized = false;
    // User Data

    public static string USERID;

    public static string DisplayName;
    public static string ProfilePic;
    public static int MainWallet;
    public static int WinWallet;
    public static int ExtraAmount;
    public static int TotalWalletAmount;
    public static string EmailID;
    public static string PhoneNumber;
    public static bool EmailVerified;
    public static bool OtpVerified;
    public static string Name;
    public static string ReferralCode;
    public static int TotalMatch;
    public static int WinMatch;
    public static int RummyTotalMatch;
    public static int RummyWinMatch;
    public static int BankStatus;
    public static int PanStatus;
    public static int NotificationCount;
    public static string BankStatusComment;
    public static string PanStatusComment;

    /// <summary>
    /// Required keys are always read. The referral code and the bank and pan messages change only
    /// when their keys are present, so otherwise the earlier values remain.
    /// </summary>
    public static void Bind(ISFSObject data)
    {
        Initialized = true;
        // numeric_id arrives as an int and is stored as a string.
        USERID = data.GetInt("numeric_id").ToString();
        DisplayName = data.GetUtfString("displayName");
        ProfilePic = data.GetUtfString("imageUrl");
        MainWallet = data.GetInt("mainWallet");
        WinWallet = data.GetInt("winWallet");
        EmailID = data.GetUtfString("email");
        PhoneNumber = data.GetUtfString("mobile");
        OtpVerified = data.GetBool("otp_verified");
        // Name and DisplayName both come from displayName.
        Name = data.GetUtfString("displayName");
        BankStatus = data.GetInt("bank_status");
        MainWallet = data.GetInt("mainWallet");
        PanStatus = data.GetInt("pan_status");
        EmailVerified = data.GetBool("email_verified");
        TotalMatch = data.GetInt("total_match");
        WinMatch = data.GetInt("total_win");
        RummyTotalMatch = data.GetInt("rummy_total_match");
        RummyWinMatch = data.GetInt("rummy_total_win");
        // Match totals include rummy games: total_match 10 plus rummy_total_match 4 gives
        // TotalMatch 14. Wins are combined the same way.
        TotalMatch += RummyTotalMatch;
        WinMatch += RummyWinMatch;
        ExtraAmount = data.GetInt("extraWallet");
        NotificationCount = data.GetInt("notificationCount");

        // Sum of the three wallets, for example 100 + 50 + 25 = 175. It is computed only here and
        // does not follow later wallet changes.
        TotalWalletAmount = MainWallet + WinWallet + ExtraAmount;

        if (data.ContainsKey("referral_code")) ReferralCode = data.GetUtfString("referral_code");
        if (data.ContainsKey("bank_message"))
        {
            BankStatusComment = data.GetUtfString("bank_message");
        }

        if (data.ContainsKey("pan_message"))
        {
            PanStatusComment = data.GetUtfString("pan_message");
        }
    }


}
