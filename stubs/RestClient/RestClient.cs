// Replacement for Proyecto26's RestClient: real HTTP through one HttpClient. Bodies are parsed with
// UnityEngine.JsonUtility; the promise settles on the SynchronizationContext captured at the call.
// A non-2xx status or a connection failure rejects with RequestException.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using RSG;
using UnityEngine;

namespace Proyecto26
{
    /// <summary>
    /// This stub carries only the message. Proyecto26's RequestException also exposes the status
    /// code, the response text and whether the error was HTTP or network.
    /// </summary>
    public class RequestException : Exception
    {
        public RequestException(string message) : base(message) { }
    }

    public class RequestHelper
    {
        public string Uri { get; set; }
        /// <summary>Sent as application/x-www-form-urlencoded.</summary>
        public Dictionary<string, string> SimpleForm { get; set; }
        /// <summary>Sent as the form's own bytes and Content-Type (urlencoded, or multipart with files).</summary>
        public WWWForm FormData { get; set; }
        /// <summary>Logs each request and its response with Debug.Log.</summary>
        public bool EnableDebug { get; set; }
    }

    public static class RestClient
    {
        private static readonly HttpClient Http = new HttpClient();
        private static Dictionary<string, string> _defaultRequestHeaders = new Dictionary<string, string>();

        /// <summary>Added to every request sent after they are set.</summary>
        public static Dictionary<string, string> DefaultRequestHeaders
        {
            get => _defaultRequestHeaders ??= new Dictionary<string, string>();
            set => _defaultRequestHeaders = value;
        }

        public static IPromise<T> Get<T>(string url) => Send<T>(HttpMethod.Get, new RequestHelper { Uri = url });

        public static IPromise<T> Post<T>(RequestHelper options) => Send<T>(HttpMethod.Post, options);

        private static IPromise<T> Send<T>(HttpMethod method, RequestHelper options)
        {
            var promise = new Promise<T>();
            var context = SynchronizationContext.Current;
            var request = new HttpRequestMessage(method, options.Uri);
            foreach (var header in DefaultRequestHeaders)
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            if (options.SimpleForm != null)
                request.Content = new FormUrlEncodedContent(options.SimpleForm);
            else if (options.FormData != null)
            {
                request.Content = new ByteArrayContent(options.FormData.data);
                if (options.FormData.headers.TryGetValue("Content-Type", out var type))
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(type);
            }
            if (options.EnableDebug) Debug.Log("RestClient: " + method + " " + options.Uri);

            Task.Run(async () =>
            {
                int status = 0;
                string text = null;
                Exception failure = null;
                try
                {
                    using var response = await Http.SendAsync(request);
                    status = (int) response.StatusCode;
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        failure = new RequestException("HTTP/1.1 " + status + " " + response.ReasonPhrase);
                }
                catch (Exception e)
                {
                    failure = new RequestException("Cannot connect to destination host: " + e.Message);
                }

                void Settle()
                {
                    if (options.EnableDebug) Debug.Log("RestClient: " + options.Uri + " answered " + status + " " + text);
                    if (failure != null)
                    {
                        promise.Reject(failure);
                        return;
                    }
                    T body;
                    try
                    {
                        body = JsonUtility.FromJson<T>(text);
                    }
                    catch (Exception e)
                    {
                        promise.Reject(e);
                        return;
                    }
                    promise.Resolve(body);
                }

                // Without a SynchronizationContext at the call, JSON parsing and the handlers run
                // on a thread-pool thread. The real RestClient always settles from a coroutine on
                // Unity's main thread.
                if (context == null) Settle();
                else context.Post(_ => Settle(), null);
            });
            return promise;
        }
    }
}
