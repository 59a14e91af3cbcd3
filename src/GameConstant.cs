/*
 * Serializable keys naming the app's policy pages and social channels.
 */
using System;

[Serializable]
public enum GameConstant
{
    TermCondition = 0,
    PrivacyPolicy = 1,
    AboutUs = 2,
    Telegram = 3,
    Facebook = 4,
    Instagram = 5,
    Twitter = 6,
    RefundReturnsPolicy = 7,
}
