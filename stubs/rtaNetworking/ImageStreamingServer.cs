// Stand-in for the outside "rtaNetworking.Streaming" library, its ImageStreamingServer (Interval,
// IsRunning, Start, StopClients as Program.cs calls them): an HTTP server on all interfaces that
// sends every client the Screen frames as a multipart/x-mixed-replace stream of JPEG images.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace rtaNetworking.Streaming
{
    public class ImageStreamingServer
    {
        private const string Boundary = "frame";
        private readonly List<Socket> clients = new List<Socket>();
        private TcpListener listener;

        /// <summary>Milliseconds between two frames.</summary>
        public int Interval { get; set; }

        public bool IsRunning { get; private set; }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            IsRunning = true;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>Disconnects every client; the server keeps listening.</summary>
        public void StopClients()
        {
            lock (clients)
            {
                foreach (Socket client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        private void Accept()
        {
            while (true)
            {
                Socket client;
                try
                {
                    client = listener.AcceptSocket();
                }
                catch
                {
                    IsRunning = false;
                    return;
                }
                lock (clients)
                    clients.Add(client);
                new Thread(() => Stream(client)) { IsBackground = true }.Start();
            }
        }

        private void Stream(Socket client)
        {
            try
            {
                // The request itself is not looked at: every path gets the stream.
                client.Receive(new byte[4096]);
                client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: multipart/x-mixed-replace; boundary=" + Boundary
                    + "\r\nCache-Control: no-cache\r\nConnection: close\r\n\r\n"));
                while (true)
                {
                    byte[] jpeg = Screen.JpegFrame();
                    client.Send(Encoding.ASCII.GetBytes("--" + Boundary + "\r\nContent-Type: image/jpeg\r\nContent-Length: " + jpeg.Length + "\r\n\r\n"));
                    client.Send(jpeg);
                    client.Send(Encoding.ASCII.GetBytes("\r\n"));
                    // Waits in short steps, so a changed Interval applies at once.
                    var wait = Stopwatch.StartNew();
                    while (wait.ElapsedMilliseconds < Interval)
                        Thread.Sleep(Math.Min(50, Interval));
                }
            }
            catch
            {
                // The client went away or was stopped.
            }
            lock (clients)
                clients.Remove(client);
            client.Close();
        }
    }
}
