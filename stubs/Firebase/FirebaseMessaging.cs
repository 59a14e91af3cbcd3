// Stand-in for Firebase.Messaging: each TokenReceived handler gets the fixed token
// "fcm-token-stand-in" once, posted to the frame thread when it subscribes; no message arrives.
using System;
using System.Threading;

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public TokenReceivedEventArgs(string token) { Token = token; }

        public string Token { get; }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add
            {
                var context = SynchronizationContext.Current;
                var args = new TokenReceivedEventArgs("fcm-token-stand-in");
                if (context == null) value(null, args);
                else context.Post(_ => value(null, args), null);
            }
            remove { }
        }
    }
}
