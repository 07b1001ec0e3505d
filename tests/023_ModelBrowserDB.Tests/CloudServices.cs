/*
 * Serves canned HTTP answers on a free loopback port for the cloud client tests. Set stores a
 * queue of answers under a "METHOD path" key. A background thread runs Serve, which records each
 * request, picks the answer from the matching queue and writes it back as JSON. Answers must be
 * set before the client sends its request, and Dispose stops the listener, which ends the serving
 * loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// The cloud model and versioning services on 127.0.0.1 for the tests: each answer is set per "METHOD path"
/// (a queue: the last one repeats), and every request is recorded with its headers.
/// </summary>
public sealed class CloudServices : IDisposable
{
    /// <summary>
    /// Defaults to status 200 with an empty body and no extra headers.
    /// </summary>
    public sealed class Answer
    {
        public int Status = 200;
        public string Body = "";
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
    }

    private readonly HttpListener m_listener = new HttpListener();
    private readonly ConcurrentDictionary<string, Queue<Answer>> m_answers = new ConcurrentDictionary<string, Queue<Answer>>();
    public readonly ConcurrentQueue<KeyValuePair<string, WebHeaderCollection>> Requests = new ConcurrentQueue<KeyValuePair<string, WebHeaderCollection>>();

    public CloudServices()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = $"http://127.0.0.1:{port}/";
        m_listener.Prefixes.Add(BaseUrl);
        m_listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public string BaseUrl { get; }

    public void Set(string request, params Answer[] answers) => m_answers[request] = new Queue<Answer>(answers);

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            // Once Dispose stops the listener, GetContext throws and the loop returns, ending the
            // thread.
            try { context = m_listener.GetContext(); }
            catch (Exception) { return; }
            // The key drops the leading slash, so Set must be given the path without one.
            string key = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath.TrimStart('/');
            Requests.Enqueue(new KeyValuePair<string, WebHeaderCollection>(key, (WebHeaderCollection)context.Request.Headers));
            // A request with no matching key gets 404 with an empty body.
            Answer answer = new Answer { Status = 404 };
            if (m_answers.TryGetValue(key, out Queue<Answer> queue))
                lock (queue) answer = queue.Count > 1 ? queue.Dequeue() : queue.Peek();
            context.Response.StatusCode = answer.Status;
            foreach (var h in answer.Headers) context.Response.Headers[h.Key] = h.Value;
            byte[] body = Encoding.UTF8.GetBytes(answer.Body);
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        m_listener.Stop();
        m_listener.Close();
    }
}
