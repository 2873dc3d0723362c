/*
 * Serves fixed page bodies over HTTP on the loopback address for tests. The constructor picks a
 * free port, starts an HttpListener and answers requests on a background thread, matching each
 * path against the given dictionary. lastRequest exposes the most recent path and query, and
 * Dispose stops the listener, which ends the thread.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace EmailScraper.Tests
{
    /// <summary>
    /// Serves the given pages by path on 127.0.0.1 and answers 404 for any other path.
    /// </summary>
    public class PageServer : IDisposable
    {
        public readonly string address;
        public string lastRequest;
        private readonly HttpListener listener = new HttpListener();

        public PageServer(Dictionary<string, string> pages)
        {
            // Binding to port 0 makes the system pick a free port; the TcpListener is stopped so
            // the HttpListener can use it.
            TcpListener portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)portFinder.LocalEndpoint).Port;
            portFinder.Stop();

            listener.Prefixes.Add(address + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once Dispose closes the listener, and returning here ends
                    // the loop.
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    // Set before the lookup, so requests answered with 404 are recorded too.
                    lastRequest = context.Request.Url.PathAndQuery;
                    string body;
                    // Lookup uses the path only, so "/search" answers any query string.
                    if (!pages.TryGetValue(context.Request.Url.AbsolutePath, out body))
                    {
                        context.Response.StatusCode = 404;
                        body = "";
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
