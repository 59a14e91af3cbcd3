// Stand-in for the Sign in with Apple Unity plug-in: supported only when a test sets
// IsCurrentPlatformSupported; a login is queued and its callback runs in the next Update(), with an
// identity token TestUser (UTF-8 bytes).
using System;
using System.Collections.Generic;
using System.Text;
using AppleAuth.Enums;
using AppleAuth.Interfaces;

namespace AppleAuth.Enums
{
    [Flags]
    public enum LoginOptions
    {
        None = 0,
        IncludeFullName = 1,
        IncludeEmail = 2
    }
}

namespace AppleAuth.Interfaces
{
    public interface IPayloadDeserializer
    {
    }

    public interface ICredential
    {
    }

    public interface IAppleIDCredential : ICredential
    {
        byte[] IdentityToken { get; }
        byte[] AuthorizationCode { get; }
    }

    public interface IAppleError
    {
        string LocalizedDescription { get; }
    }
}

namespace AppleAuth.Native
{
    public class PayloadDeserializer : IPayloadDeserializer
    {
    }
}

namespace AppleAuth
{
    public struct AppleAuthLoginArgs
    {
        public AppleAuthLoginArgs(LoginOptions options, string nonce = null, string state = null)
        {
        }
    }

    public interface IAppleAuthManager
    {
        void LoginWithAppleId(AppleAuthLoginArgs loginArgs, Action<ICredential> successCallback, Action<IAppleError> errorCallback);
        void Update();
    }

    public class AppleAuthManager : IAppleAuthManager
    {
        /// <summary>Test hooks: platform support (false, as off Apple devices); the Apple user.</summary>
        public static bool IsCurrentPlatformSupported { get; set; }
        public static string TestUser = "apple-user-1";

        private readonly Queue<Action> _pending = new Queue<Action>();

        public AppleAuthManager(IPayloadDeserializer payloadDeserializer) { }

        public void LoginWithAppleId(AppleAuthLoginArgs loginArgs, Action<ICredential> successCallback, Action<IAppleError> errorCallback)
        {
            var credential = new AppleIdCredential
            {
                IdentityToken = Encoding.UTF8.GetBytes(TestUser),
                AuthorizationCode = Encoding.UTF8.GetBytes("code-" + TestUser)
            };
            _pending.Enqueue(() => successCallback(credential));
        }

        public void Update()
        {
            while (_pending.Count > 0) _pending.Dequeue()();
        }

        private sealed class AppleIdCredential : IAppleIDCredential
        {
            public byte[] IdentityToken { get; set; }
            public byte[] AuthorizationCode { get; set; }
        }
    }
}
