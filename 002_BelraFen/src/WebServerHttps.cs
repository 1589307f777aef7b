namespace BelraFen {
    using System;
    using System.Text;
    using System.Net;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Diagnostics;
    using System.Threading;

    public class WebServerHttps {
        /// <summary>
        /// Static state is shared by every instance, so only one server runs per process however
        /// many objects are created.
        /// </summary>
        static bool isRunning = false;
        static HttpListener _listener=null;
        static ManualResetEvent evt = new ManualResetEvent(false);
        public IWebServerDelegate askFor;

        static int _sslPort;
        static Thread _serverThread;

        public bool Start() {
            if (!isRunning) {
                try {
                    _sslPort = 34443;
                    string certName = "Teiresias";
                    Cert.CreateInstallCert(_sslPort, certName, Cert.GetLocalIPAddress(), "*.domain.com");
                    // Set before the listener thread starts, because HTTPListen exits its loop at
                    // once while this is false.
                    isRunning = true;
                    InitializeHTTPListner();
                    Process.Start("https://localhost:" + _sslPort.ToString());
                } catch (Exception ex) {
                    SimpleLogger.LogMessage(ex.ToString());
                }
            }
            return isRunning;
        }

        public void InitializeHTTPListner() {
            _serverThread = new Thread(new ThreadStart(HTTPListen));
            _serverThread.Start();
        }

        public void HTTPListen() {
             

            _listener = new HttpListener();
            _listener.Prefixes.Add("https://localhost:" + _sslPort.ToString() + "/");
            _listener.Start();
            while (isRunning) {
                try {
                    IAsyncResult result = _listener.BeginGetContext(HttpListenerCallback, _listener);
                    Console.WriteLine("Waiting for request to be processed asyncronously.");
                    // Blocks until this request's callback has run, so only one BeginGetContext is
                    // outstanding at a time; without the wait the loop would queue new accepts
                    // without limit.
                    result.AsyncWaitHandle.WaitOne();
                    Console.WriteLine("Request processed asyncronously.");
                } catch (Exception) {
                }
            }
        }
        
        public void HttpListenerCallback(IAsyncResult result) {
            HttpListener listener = (HttpListener)result.AsyncState;
            // After Stop, EndGetContext throws on the pending request; that exception is not
            // caught here.
            HttpListenerContext context = listener.EndGetContext(result);
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(askFor.webServerResponse(context.Request.Url.LocalPath));
            // A responce has been recived.
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            context.Response.ContentType = "text/html";
            // Length is the UTF-8 byte count, not the character count: "é" is one character but
            // two bytes.
            context.Response.ContentLength64 = buffer.Length;
            System.IO.Stream response = context.Response.OutputStream;
            response.Write(buffer, 0, buffer.Length);
            response.Close();
        }


        public void Stop() {
            // A second call, or a call before the listener exists, does nothing.
            if (isRunning && (_listener != null)) {
                isRunning = false;
                try {
                    evt.Set();
                    // Stopping the listener completes the pending accept so the wait in HTTPListen
                    // returns and sees isRunning false.
                    _listener.Stop();
                } catch (Exception ex) {
                    SimpleLogger.LogMessage(ex.ToString());
                }
            }
        }

        ~WebServerHttps() {
            this.Stop();
        }

    }
}
