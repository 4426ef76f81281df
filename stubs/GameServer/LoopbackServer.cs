// Stand-in for the game server (which can't be had here), for tests only: a plain HTTP server on
// 127.0.0.1 at a free port that answers HttpClient's request head {actionId, sign, data, ...} with a
// head {result 0, the same actionId and msgId, data echoed from the request}, and keeps a record of
// every request it received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServer
{
    public class ReceivedRequest
    {
        public string Method;
        public string Path;
        public string ContentType;
        public int ActionId;
        public string Sign;
        public string Data;
    }

    public class LoopbackServer
    {
        HttpListener m_listener;
        readonly List<ReceivedRequest> m_requests = new List<ReceivedRequest>();

        /// <summary>Starts listening and returns the base URL, e.g. "http://127.0.0.1:50123/".</summary>
        public string Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            m_listener = new HttpListener();
            m_listener.Prefixes.Add(url);
            m_listener.Start();
            HttpListener listener = m_listener;
            Task.Run(() => Serve(listener));
            return url;
        }

        public void Stop()
        {
            if (m_listener != null) m_listener.Close();
            m_listener = null;
        }

        public ReceivedRequest[] Requests { get { lock (m_requests) return m_requests.ToArray(); } }

        async Task Serve(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception e) { Console.WriteLine("[GameServer] " + e.Message); }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            ReceivedRequest rec = new ReceivedRequest();
            rec.Method = ctx.Request.HttpMethod;
            rec.Path = ctx.Request.Url.AbsolutePath;
            rec.ContentType = ctx.Request.ContentType;
            string body;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            int status = 200;
            string answer;
            try
            {
                int msgId = 0;
                using (JsonDocument doc = JsonDocument.Parse(body))
                {
                    JsonElement head = doc.RootElement, v;
                    rec.ActionId = head.GetProperty("actionId").GetInt32();
                    if (head.TryGetProperty("msgId", out v)) msgId = v.GetInt32();
                    if (head.TryGetProperty("sign", out v)) rec.Sign = v.GetString();
                    if (head.TryGetProperty("data", out v)) rec.Data = v.GetString();
                }
                Dictionary<string, object> reply = new Dictionary<string, object>();
                reply["result"] = 0;
                reply["msgId"] = msgId;
                reply["errMsg"] = "";
                reply["actionId"] = rec.ActionId;
                reply["data"] = rec.Data;
                reply["sign"] = "";
                answer = JsonSerializer.Serialize(reply);
            }
            catch (Exception)
            {
                status = 400;
                answer = "{\"result\":1,\"errMsg\":\"bad request\"}";
            }
            lock (m_requests) m_requests.Add(rec);
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
