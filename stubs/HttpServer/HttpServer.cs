// Stand-in for the outside "HttpServer" library, only the members WebServer.cs calls
// (HttpListener.Create/Start/Stop/Port/RequestReceived, RequestEventArgs, IHttpClientContext,
// IHttpRequest, IHttpResponse): a minimal HTTP server on a plain TcpListener socket.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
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
        private readonly TcpListener listener;

        public event EventHandler<RequestEventArgs> RequestReceived;

        /// <summary>The port listened on; a port of 0 is replaced by a free one at Start.</summary>
        public int Port { get; private set; }

        private HttpListener(IPAddress address, int port)
        {
            listener = new TcpListener(address, port);
            Port = port;
        }

        public static HttpListener Create(IPAddress address, int port)
        {
            return new HttpListener(address, port);
        }

        public void Start(int backlog)
        {
            listener.Start(backlog);
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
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
                    return; // stopped
                }
                new Thread(() => Dispatch(client)) { IsBackground = true }.Start();
            }
        }

        private void Dispatch(Socket client)
        {
            try
            {
                var context = new ClientContext(client);
                RequestReceived?.Invoke(context, new RequestEventArgs(context));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                client.Close();
            }
        }

        private class ClientContext : IHttpClientContext, IHttpRequest
        {
            public readonly Socket client;

            public ClientContext(Socket client)
            {
                this.client = client;
                // Read now: the end point is gone once the response is sent and the socket closed.
                RemoteEndPoint = (IPEndPoint)client.RemoteEndPoint;
                // Request line "GET /?rev=3 HTTP/1.1", then headers up to the blank line; a GET has no body.
                var reader = new StreamReader(new NetworkStream(client), Encoding.ASCII);
                UriPath = reader.ReadLine().Split(' ')[1];
                // Header lines are read and discarded, and any request body stays unread; the real
                // library parses headers and body into the request.
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
            }

            public string UriPath { get; private set; }

            public IPEndPoint RemoteEndPoint { get; private set; }

            public IHttpResponse CreateResponse(IHttpClientContext context)
            {
                return new Response(((ClientContext)context).client);
            }
        }

        private class Response : IHttpResponse
        {
            private readonly Socket client;
            /// <summary>
            /// Every response from this stub starts with status 200, and Send closes the socket
            /// after a single request; the real library's response has a settable status and can
            /// keep the connection open for further requests.
            /// </summary>
            private readonly StringBuilder headers = new StringBuilder("HTTP/1.1 200 OK\r\n");
            private readonly MemoryStream body = new MemoryStream();

            public Response(Socket client)
            {
                this.client = client;
            }

            public Stream Body { get { return body; } }

            public void AddHeader(string name, string value)
            {
                headers.Append(name + ": " + value + "\r\n");
            }

            public void Send()
            {
                headers.Append("Content-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                client.Send(Encoding.ASCII.GetBytes(headers.ToString()));
                client.Send(body.ToArray());
                client.Close();
            }
        }
    }
}
