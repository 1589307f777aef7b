// Stand-in for the outside "HttpServer" library, only the members WebServer.cs calls
// (HttpListener.Create/Start/Stop/Port/RequestReceived, RequestEventArgs, IHttpClientContext,
// IHttpRequest, IHttpResponse): it hands on to the framework's System.Net.HttpListener.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace HttpServer
{
    public interface IHttpClientContext
    {
    }

    public interface IHttpRequest
    {
        /// <summary>The requested path with its query string, e.g. "/?rev=3".</summary>
        string UriPath { get; }
        IPEndPoint RemoteEndPoint { get; }
        IHttpResponse CreateResponse(IHttpClientContext context);
    }

    public interface IHttpResponse
    {
        Stream Body { get; }
        void AddHeader(string name, string value);
        void Send();
    }

    public class RequestEventArgs : EventArgs
    {
        public RequestEventArgs(IHttpRequest request)
        {
            Request = request;
        }

        public IHttpRequest Request { get; private set; }
    }

    public class HttpListener
    {
        private readonly IPAddress address;
        private readonly System.Net.HttpListener listener = new System.Net.HttpListener();

        public event EventHandler<RequestEventArgs> RequestReceived;

        /// <summary>The port listened on; a port of 0 is replaced by a free one at Start.</summary>
        public int Port { get; private set; }

        private HttpListener(IPAddress address, int port)
        {
            this.address = address;
            Port = port;
        }

        public static HttpListener Create(IPAddress address, int port)
        {
            return new HttpListener(address, port);
        }

        /// <summary>The backlog is left to the framework listener.</summary>
        public void Start(int backlog)
        {
            if (Port == 0)
            {
                var probe = new TcpListener(address, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            string host = address.Equals(IPAddress.Any) ? "*" : address.ToString();
            listener.Prefixes.Add("http://" + host + ":" + Port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(_ => Dispatch(context));
            }
        }

        private void Dispatch(HttpListenerContext context)
        {
            try
            {
                var client = new ClientContext(context);
                RequestReceived?.Invoke(client, new RequestEventArgs(client));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { context.Response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { context.Response.Close(); } catch { }
            }
        }

        private class ClientContext : IHttpClientContext, IHttpRequest
        {
            private readonly HttpListenerContext context;

            public ClientContext(HttpListenerContext context)
            {
                this.context = context;
                // Read now: the connection may be gone once the response is sent.
                UriPath = context.Request.RawUrl;
                RemoteEndPoint = context.Request.RemoteEndPoint;
            }

            public string UriPath { get; private set; }

            public IPEndPoint RemoteEndPoint { get; private set; }

            public IHttpResponse CreateResponse(IHttpClientContext client)
            {
                return new Response(((ClientContext)client).context.Response);
            }
        }

        private class Response : IHttpResponse
        {
            private readonly HttpListenerResponse response;
            private readonly MemoryStream body = new MemoryStream();

            public Response(HttpListenerResponse response)
            {
                this.response = response;
            }

            public Stream Body { get { return body; } }

            public void AddHeader(string name, string value)
            {
                response.AddHeader(name, value);
            }

            public void Send()
            {
                response.Close(body.ToArray(), true);
            }
        }
    }
}
