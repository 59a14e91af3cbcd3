// Stand-in for the game's REST backend: an HttpListener on 127.0.0.1 that records every request,
// keeps the users that signed up, answers firebase_login by whether the user is known, app_version,
// check_state (the state is allowed) and any path a test stored; every other path gets
// {"status":0,"message":"","data":[]}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Backend
{
    public class RecordedRequest
    {
        /// <summary>The URL path, such as "/api/firebase_login".</summary>
        public string Path;
        /// <summary>The bearer token of the Authorization header, or null.</summary>
        public string Token;
        /// <summary>Fields of a urlencoded or multipart body (a file field holds its file name).</summary>
        public Dictionary<string, string> Form = new Dictionary<string, string>();
    }

    /// <summary>
    /// Paths: a stored path P answers a request whose path is "/P" or ends in "/P" (so "firebase_login"
    /// and "offer/offer_history" match under any apiUrl base); the longest stored match wins, and a
    /// stored answer wins over the built-in ones, which match the last path segment. A user is named by
    /// the bearer token of the Authorization header (the client's Firebase ID token), else by a "token"
    /// form field. Every answer is 200 with a JSON body.
    /// </summary>
    public class BackendServer
    {
        /// <summary>The app_version answer when a test stored none: the app's version code 1
        /// (LoginManager sends app_version 1 and treats version_code_android above 1 as an update),
        /// not under maintenance, every game enabled.</summary>
        public const string DefaultAppVersionJson =
            "{\"status\":1,\"message\":\"\",\"data\":{\"undermaintenance\":\"N\",\"value\":1," +
            "\"version_code_android\":1,\"version_code_ios\":1,\"note\":\"\",\"apk_link\":\"\"," +
            "\"email\":\"support@example.com\",\"number\":\"910000000000\",\"android_link\":\"\"," +
            "\"apple_link\":\"\",\"apk_fsl_link\":\"\",\"apple_fsl_link\":\"\",\"fsl_game_update\":false," +
            "\"game_settings\":{\"ludo_status\":1,\"ludo_message\":\"\",\"rummy_status\":1," +
            "\"rummy_message\":\"\",\"poker_status\":1,\"poker_message\":\"\",\"rummy_guide_status\":1," +
            "\"rummy_guide_link\":\"\"},\"bot_config\":{\"admin_room_fee\":0},\"toll_free_number\":\"18000000000\"}}";

        /// <summary>Every request received, in order. Lock it while reading during a run.</summary>
        public readonly List<RecordedRequest> Requests = new List<RecordedRequest>();

        private readonly Dictionary<string, string> _responses = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, string>> _users = new Dictionary<string, Dictionary<string, string>>();
        private HttpListener _listener;

        /// <summary>The listening prefix, such as "http://127.0.0.1:5123/".</summary>
        public string Prefix { get; private set; }

        public void Start(string prefix)
        {
            Prefix = prefix;
            _listener = new HttpListener();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "BackendServer" }.Start();
        }

        public void Stop()
        {
            _listener?.Close();
            _listener = null;
        }

        /// <summary>Answers requests whose path is "/" + path or ends with "/" + path with this JSON.</summary>
        public void SetResponse(string path, string json)
        {
            lock (_responses) _responses[path.Trim('/')] = json;
        }

        /// <summary>Forgets every stored answer, so each path answers as when nothing was stored.</summary>
        public void ClearResponses()
        {
            lock (_responses) _responses.Clear();
        }

        /// <summary>Makes the user with this ID token known, as firebase_signup does.</summary>
        public void AddUser(string token)
        {
            lock (_users) _users[token] = new Dictionary<string, string>();
        }

        /// <summary>The signup fields of a known user, or null.</summary>
        public Dictionary<string, string> GetUser(string token)
        {
            lock (_users) return _users.TryGetValue(token, out var fields) ? fields : null;
        }

        private void Serve()
        {
            var listener = _listener;
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Answer(context);
                }
                catch (Exception)
                {
                    // the client went away
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.Latin1))
                body = reader.ReadToEnd();
            var auth = request.Headers["Authorization"];
            var recorded = new RecordedRequest
            {
                Path = request.Url.AbsolutePath,
                Token = auth != null && auth.StartsWith("Bearer ") ? auth.Substring(7) : null,
                Form = ParseForm(request.ContentType, body)
            };
            lock (Requests) Requests.Add(recorded);

            var json = Reply(recorded);
            var bytes = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private string Reply(RecordedRequest request)
        {
            var path = request.Path.Trim('/');
            lock (_responses)
            {
                var stored = _responses.Keys
                    .Where(p => path == p || path.EndsWith("/" + p))
                    .OrderByDescending(p => p.Length)
                    .FirstOrDefault();
                if (stored != null) return _responses[stored];
            }

            // The client names itself by its bearer token; a "token" form field stands in when there is none.
            var token = request.Token ?? (request.Form.TryGetValue("token", out var t) ? t : null);
            switch (path.Substring(path.LastIndexOf('/') + 1))
            {
                case "app_version":
                    return DefaultAppVersionJson;
                case "check_state":
                    return "{\"status\":1,\"message\":\"\",\"data\":1}";
                case "firebase_signup":
                    if (string.IsNullOrEmpty(token))
                        return "{\"status\":0,\"message\":\"Missing token\",\"data\":\"\"}";
                    lock (_users) _users[token] = request.Form;
                    return "{\"status\":1,\"message\":\"Signed up\",\"data\":\"\"}";
                case "firebase_login":
                    bool known;
                    lock (_users) known = token != null && _users.ContainsKey(token);
                    return known
                        ? "{\"status\":1,\"message\":\"Logged in\",\"data\":1}"
                        : "{\"status\":2,\"message\":\"User not found\",\"data\":0}";
                default:
                    return "{\"status\":0,\"message\":\"\",\"data\":[]}";
            }
        }

        private static Dictionary<string, string> ParseForm(string contentType, string body)
        {
            var form = new Dictionary<string, string>();
            if (contentType == null) return form;
            if (contentType.StartsWith("application/x-www-form-urlencoded"))
            {
                foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    var i = pair.IndexOf('=');
                    var key = i < 0 ? pair : pair.Substring(0, i);
                    var value = i < 0 ? "" : pair.Substring(i + 1);
                    form[Unescape(key)] = Unescape(value);
                }
            }
            else if (contentType.StartsWith("multipart/form-data"))
            {
                var boundary = contentType.Split("boundary=")[1].Trim('"');
                foreach (var part in body.Split("--" + boundary))
                {
                    var split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (split < 0) continue;
                    var head = part.Substring(0, split);
                    var value = part.Substring(split + 4);
                    if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
                    var name = Attribute(head, "name");
                    if (name == null) continue;
                    var file = Attribute(head, "filename");
                    form[name] = file ?? Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(value));
                }
            }
            return form;
        }

        private static string Unescape(string text) => Uri.UnescapeDataString(text.Replace('+', ' '));

        private static string Attribute(string head, string name)
        {
            var key = " " + name + "=\"";
            var i = head.IndexOf(key, StringComparison.Ordinal);
            if (i < 0) return null;
            i += key.Length;
            return head.Substring(i, head.IndexOf('"', i) - i);
        }
    }
}
