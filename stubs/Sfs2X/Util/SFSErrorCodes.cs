// Stand-in for Sfs2X.Util.SFSErrorCodes: the message templates for error codes; "{0}", "{1}"...
// are filled from the parameters that come with the error.
using System.Collections.Generic;

namespace Sfs2X.Util
{
    public static class SFSErrorCodes
    {
        private static readonly Dictionary<int, string> messages = new Dictionary<int, string>();

        public static void SetErrorMessage(int code, string message)
        {
            lock (messages) messages[code] = message;
        }

        internal static string GetErrorMessage(int code, string[] args)
        {
            string message;
            lock (messages)
            {
                if (!messages.TryGetValue(code, out message)) return null;
            }
            for (int i = 0; args != null && i < args.Length; i++)
                message = message.Replace("{" + i + "}", args[i]);
            return message;
        }
    }
}
