// Stand-in for Firebase.Auth's PhoneAuthProvider: "sends" a random six-digit code by logging it,
// calls codeSent with a verification id, and gives credentials that sign in only with that code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Auth
{
    public sealed class ForceResendingToken
    {
    }

    public sealed class PhoneAuthProvider
    {
        public delegate void VerificationCompleted(Credential credential);
        public delegate void VerificationFailed(string error);
        public delegate void CodeSent(string verificationId, ForceResendingToken forceResendingToken);
        public delegate void CodeAutoRetrievalTimeOut(string verificationId);

        private static readonly Dictionary<string, (string phone, string code)> Sent =
            new Dictionary<string, (string, string)>();
        private static readonly System.Random Random = new System.Random();

        private PhoneAuthProvider() { }

        public static PhoneAuthProvider GetInstance(FirebaseAuth auth) => new PhoneAuthProvider();

        /// <summary>
        /// The number loses its spaces ("+91 98765 43210" becomes "+919876543210"); fewer than ten
        /// digits fails. The callbacks run in this call; auto-retrieval never completes nor times out.
        /// </summary>
        public void VerifyPhoneNumber(string phoneNumber, uint autoVerifyTimeOutMs,
            ForceResendingToken forceResendingToken, VerificationCompleted verificationCompleted,
            VerificationFailed verificationFailed, CodeSent codeSent,
            CodeAutoRetrievalTimeOut codeAutoRetrievalTimeOut)
        {
            var phone = (phoneNumber ?? "").Replace(" ", "");
            if (phone.Count(char.IsDigit) < 10)
            {
                verificationFailed("The format of the phone number provided is incorrect.");
                return;
            }

            string code;
            lock (Random) code = Random.Next(0, 1000000).ToString("D6");
            var verificationId = "verification-" + (Sent.Count + 1);
            Sent[verificationId] = (phone, code);
            Debug.Log("Firebase stand-in: verification code for " + phone + " is " + code);
            codeSent(verificationId, new ForceResendingToken());
        }

        public Credential GetCredential(string verificationId, string verificationCode)
        {
            if (verificationId == null || !Sent.TryGetValue(verificationId, out var sent))
                return new Credential("phone", "phone:") { Error = AuthError.InvalidVerificationId };
            return new Credential("phone", "phone:" + sent.phone)
            {
                PhoneNumber = sent.phone,
                Error = sent.code == verificationCode ? null : AuthError.InvalidVerificationCode
            };
        }
    }
}
