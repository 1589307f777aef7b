/*
 * Runs a small HTTP server that asks a delegate for each response body and sends it as UTF-8 with
 * no-cache headers. Each request records the client's IP address and time, and NumberOfClients
 * counts addresses seen within the last five seconds. Start reports the bound endpoint to the
 * delegate, so askFor must be set before Start. The client table is shared between request
 * handling and counting, and both guard it with lock(this).
 */
using System.Text;

using HttpServer;

using System.Net;
using HttpListener = HttpServer.HttpListener;
using System;
using System.Collections.Generic;

namespace BelraFen
{
    public interface IWebServerDelegate
    {
        string webServerResponse(string inputPath);
        IPEndPoint webServerIPEndpoint(WebServer webServer, IPEndPoint webServerEndpoint);
    }

    public class WebServer
    {
        /// <summary>
        /// Maps a client IP string to the time of its latest request.
        /// </summary>
        private Dictionary<string, DateTime> clients = new Dictionary<string, DateTime>();

        public int NumberOfClients()
        {
            lock (this)
            {
                //Remove old clients not keeping communicating in last 5 seconds
                Dictionary<string, DateTime> newClients = new Dictionary<string, DateTime>();
                foreach (KeyValuePair<string, DateTime> pair in clients)
                {
                    // Keeps only recent entries; for example, a client last seen six seconds ago
                    // is dropped.
                    if ((DateTime.Now - pair.Value).TotalSeconds < 5)
                    {
                        newClients.Add(pair.Key, pair.Value);
                    }
                }
                clients = newClients;
            }
            return clients.Count;
        }

        /// <summary>
        /// Used both in Start and on every request.
        /// </summary>
        public IWebServerDelegate askFor;
        private bool isRunning = false;
        private HttpListener _listener;

        /// <summary>
        /// Passing port 0 lets the listener pick a port, which is written back through the ref
        /// parameter.
        /// </summary>
        public bool Start(ref int fixedPort)
        {
            if (!isRunning)
            {
                try
                {
                    // Create a Http server and start listening for incoming connections
                    _listener = HttpListener.Create(IPAddress.Any, fixedPort);
                    _listener.RequestReceived += OnRequest;
                    _listener.Start(20);

                    if (fixedPort == 0)
                    {
                        fixedPort = _listener.Port;
                    }

                    // The delegate's return value is ignored.
                    askFor.webServerIPEndpoint(this, new IPEndPoint(IPAddress.Any, _listener.Port));
                    // Set only if every step succeeded; any exception is logged and Start returns
                    // false.
                    isRunning = true;
                }
                catch (Exception e)
                {
                    SimpleLogger.LogMessage(e.ToString());
                }
            }
            return isRunning;
        }

        private void OnRequest(object source, RequestEventArgs args)
        {
            // Get objects
            var context = (IHttpClientContext)source;
            var request = args.Request;
            var response = request.CreateResponse(context);

            response.AddHeader("Pragma", "no-cache");
            response.AddHeader("Cache-Control", "no-cache, must-revalidate");
            // An Expires date in the past, together with the headers above, keeps clients from
            // caching responses.
            response.AddHeader("Expires", "Mon, 12 Jul 2010 03:00:00 GMT");

            // Send response
            byte[] responseBytes = Encoding.UTF8.GetBytes(this.askFor.webServerResponse(request.UriPath));

            response.Body.Write(responseBytes, 0, responseBytes.Length);
            response.Send();

            //Add client to list of clients
            lock (this)
            {
                // Keyed by address only, so several connections from one machine count as one
                // client.
                string addr = request.RemoteEndPoint.Address.ToString();
                this.clients[addr] = DateTime.Now;
            }

        }

        public void Stop()
        {
            if (isRunning && _listener != null)
            {
                // Cleared before stopping, so a failing Stop still leaves the server marked as
                // stopped.
                isRunning = false;
                try
                {
                    _listener.Stop();
                }
                catch (Exception e)
                {
                    SimpleLogger.LogMessage(e.ToString());
                }
            }
        }

        /// <summary>
        /// The finalizer stops the listener if the object is collected while still running.
        /// </summary>
        ~WebServer()
        {
            this.Stop();
        }
    }
}
