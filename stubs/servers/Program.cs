// Stand-in servers for the outside services BelraFen talks to (update server, Zoom and YouTube
// caption endpoints, the online caption server). They cannot be had here, so this small program
// answers their requests on 127.0.0.1; the program's settings point at it (see README).
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace StandInServers
{
    /// <summary>One stand-in service, reached under http://127.0.0.1:PORT/{Prefix}/.</summary>
    public interface IStandIn
    {
        string Prefix { get; }
        /// <summary>Answers one request; <paramref name="rest"/> is the path after the prefix.</summary>
        void Handle(HttpListenerContext context, string rest);
    }

    public static class Router
    {
        public static readonly Dictionary<string, IStandIn> Services = new Dictionary<string, IStandIn>();

        /// <summary>Starts every stand-in on 127.0.0.1:port and returns the running listener.</summary>
        public static HttpListener Start(int port)
        {
            foreach (var t in typeof(Router).Assembly.GetTypes())
                if (typeof(IStandIn).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract)
                {
                    var s = (IStandIn)Activator.CreateInstance(t);
                    Services[s.Prefix] = s;
                }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); } catch { break; }
                    ThreadPool.QueueUserWorkItem(_ => Dispatch(c));
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Dispatch(HttpListenerContext c)
        {
            try
            {
                string path = c.Request.Url.AbsolutePath.TrimStart('/');
                int slash = path.IndexOf('/');
                string prefix = slash < 0 ? path : path.Substring(0, slash);
                string rest = slash < 0 ? "" : path.Substring(slash + 1);
                if (Services.TryGetValue(prefix, out var s)) s.Handle(c, rest);
                else c.Response.StatusCode = 404;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { c.Response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { c.Response.Close(); } catch { }
            }
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8790;
            Start(port);
            Console.WriteLine("Stand-in servers on http://127.0.0.1:" + port + "/ (" + string.Join(", ", Services.Keys) + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
