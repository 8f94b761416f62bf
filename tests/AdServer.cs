/*
 * Runs a one-reply HTTP server for the ad tests. The constructor starts a loopback listener on a
 * port the OS picks, points HttpClient.DefaultProxy at it and serves on a pool thread. Each
 * connection's header lines and body are logged in Requests, answered with 200 and the fixed
 * reply, then closed. Dispose stops the listener and puts the old proxy back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

/// <summary>
/// The ad server that DB asks, on 127.0.0.1: it answers every request with one reply, and is the
/// HTTP proxy for as long as it runs, so a request for any address lands here.
/// </summary>
sealed class AdServer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly IWebProxy proxy = HttpClient.DefaultProxy;
    public readonly List<string> Requests = new List<string>();

    public AdServer(string reply)
    {
        listener.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Task.Run(() => Serve(reply));
    }

    async Task Serve(string reply)
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
            using (client)
            using (StreamReader reader = new StreamReader(client.GetStream()))
            {
                StringBuilder request = new StringBuilder();
                int length = 0;
                for (string line = await reader.ReadLineAsync(); !string.IsNullOrEmpty(line); line = await reader.ReadLineAsync())
                {
                    request.AppendLine(line);
                    // Substring(15) drops the 15 characters of "Content-Length:", and int.Parse
                    // accepts the leading space, so "Content-Length: 7" gives 7.
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15));
                }
                char[] body = new char[length];
                for (int read = 0; read < length;) read += await reader.ReadAsync(body, read, length - read);
                // Headers keep their line breaks and the body follows with none, so a form body
                // ends the logged string; the lock is needed because the test thread reads this
                // list while this loop runs on a pool thread.
                lock (Requests) Requests.Add(request.Append(body).ToString());
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n" + reply);
                await client.GetStream().WriteAsync(answer, 0, answer.Length);
            }
        }
    }

    public void Dispose()
    {
        listener.Stop();
        HttpClient.DefaultProxy = proxy;
    }
}
