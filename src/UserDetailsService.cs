/*
 * Serializable data models for a user's profile: identity, verification flags, main and win wallet
 * balances, match counts, refer, deposit and withdraw flags, and a nested KYC record with a status
 * code, an update time and a document.
 */
using System;
using UnityEngine;

//Data Models
[System.Serializable]
public class UserDetail
{
    public string name;
    public string username;
    public string email;
    public string profilepic;
    public bool otp_verified;
    public int numeric_id;
    public bool email_verified;
    public float main_wallet;
    public float win_wallet;
    public string facebook_id;
    public string token;
    public string referral_code;
    public string mobileno;
    public int total_match;
    public int total_win;
    public bool can_refer;
    public bool can_deposit;
    public bool can_withdraw;

    public Kyc kyc;
}

[System.Serializable]
public class Kyc
{
    public int status;
    public string updated_at;
    public string document;
}
