// Stand-in for BestHTTP (HTTPRequest, HTTPResponse, HTTPMethods): hands the request on to
// System.Net.Http asynchronously (no proxy) and calls back on the main thread during a later frame
// through UnityEngine.FrameLoop.Post, with the response, or null when the request failed.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BestHTTP
{
    /// <summary>
    /// This stub defines only Post, while BestHTTP's HTTPMethods also has Get, Head, Put, Delete
    /// and Patch, among others.
    /// </summary>
    public enum HTTPMethods { Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPResponse
    {
        internal HTTPResponse(int statusCode, string dataAsText)
        {
            StatusCode = statusCode;
            DataAsText = dataAsText;
        }

        public int StatusCode { get; private set; }
        public string DataAsText { get; private set; }
    }

    public class HTTPRequest
    {
        static readonly System.Net.Http.HttpClient s_client = new System.Net.Http.HttpClient(new HttpClientHandler { UseProxy = false });

        readonly Uri m_uri;
        readonly HTTPMethods m_method;
        readonly OnRequestFinishedDelegate m_callback;
        readonly List<KeyValuePair<string, string>> m_headers = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            m_uri = uri;
            m_method = methodType;
            m_callback = callback;
        }

        public byte[] RawData { get; set; }

        public void AddHeader(string name, string value) { m_headers.Add(new KeyValuePair<string, string>(name, value)); }

        public void SetHeader(string name, string value)
        {
            m_headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            AddHeader(name, value);
        }

        public HTTPRequest Send()
        {
            HttpRequestMessage msg = new HttpRequestMessage(new HttpMethod(m_method.ToString().ToUpperInvariant()), m_uri);
            if (RawData != null) msg.Content = new ByteArrayContent(RawData);
            foreach (KeyValuePair<string, string> h in m_headers)
            {
                if (msg.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)) msg.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                else msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            Task.Run(async () =>
            {
                HTTPResponse response = null;
                try
                {
                    using (HttpResponseMessage r = await s_client.SendAsync(msg))
                        response = new HTTPResponse((int)r.StatusCode, Encoding.UTF8.GetString(await r.Content.ReadAsByteArrayAsync()));
                }
                catch (Exception e) { Console.WriteLine("[BestHTTP] " + m_uri + ": " + e.Message); }
                UnityEngine.FrameLoop.Post(() => { if (m_callback != null) m_callback(this, response); });
            });
            return this;
        }
    }
}
