/*
 * Runs a small HTTPS server on localhost. Start builds a self-signed certificate, adds it to the
 * machine's stores and binds it to the port with netsh, then starts a thread running HTTPListen
 * and opens the address in the default handler. The listen loop keeps one asynchronous accept
 * outstanding at a time. The callback turns each request path into an HTML body through askFor.
 * Stop clears the shared running flag and stops the listener, which ends the loop.
 */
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
        /// Static, so it is shared by every instance: after any instance starts, Start on another
        /// returns true without starting anything.
        /// </summary>
        static bool isRunning = false;
        static HttpListener _listener=null;
        static ManualResetEvent evt = new ManualResetEvent(false);
        /// <summary>
        /// Must be set before requests arrive. The callback passes it each URL's local path and
        /// sends back the returned string.
        /// </summary>
        public IWebServerDelegate askFor;

        static int _sslPort;
        static Thread _serverThread;

        public bool Start() {
            if (!isRunning) {
                try {
                    _sslPort = 34443;
                    string certName = "Teiresias";
                    // This runs before isRunning is set, so if creating, installing or binding the
                    // certificate throws, the exception is logged and Start returns false with no
                    // listener thread.
                    Cert.CreateInstallCert(_sslPort, certName, Cert.GetLocalIPAddress(), "*.domain.com");
                    isRunning = true;
                    InitializeHTTPListener();
                    // If this throws, isRunning is already true and the thread is running, so
                    // Start logs the exception and still returns true.
                    Process.Start("https://localhost:" + _sslPort.ToString());
                } catch (Exception ex) {
                    SimpleLogger.LogMessage(ex.ToString());
                }
            }
            return isRunning;
        }

        public void InitializeHTTPListener() {
            _serverThread = new Thread(new ThreadStart(HTTPListen));
            _serverThread.Start();
        }

        public void HTTPListen() {
             

            _listener = new HttpListener();
            _listener.Prefixes.Add("https://localhost:" + _sslPort.ToString() + "/");
            _listener.Start();
            // Exceptions here, such as BeginGetContext on a stopped listener, are swallowed. The
            // loop ends only once Stop has cleared isRunning.
            while (isRunning) {
                try {
                    IAsyncResult result = _listener.BeginGetContext(HttpListenerCallback, _listener);
                    Console.WriteLine("Waiting for request to be processed asyncronously.");
                    // Blocking until this accept completes keeps requests from piling up as
                    // parallel accepts.
                    result.AsyncWaitHandle.WaitOne();
                    Console.WriteLine("Request processed asyncronously.");
                } catch (Exception) {
                }
            }
        }
        
        public void HttpListenerCallback(IAsyncResult result) {
            HttpListener listener = (HttpListener)result.AsyncState;
            // After Stop, EndGetContext throws on the pending request; there is nothing left to
            // answer then.
            HttpListenerContext context;
            try {
                context = listener.EndGetContext(result);
            } catch (Exception) {
                return;
            }
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(askFor.webServerResponse(context.Request.Url.LocalPath));
            // A responce has been recived.
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            context.Response.ContentType = "text/html";
            // This is the UTF-8 byte count, not the character count: a body of "é" is one
            // character but two bytes.
            context.Response.ContentLength64 = buffer.Length;
            System.IO.Stream response = context.Response.OutputStream;
            response.Write(buffer, 0, buffer.Length);
            response.Close();
        }


        public void Stop() {
            // While the listener thread has not yet created _listener, this does nothing and
            // leaves isRunning true.
            if (isRunning && (_listener != null)) {
                isRunning = false;
                try {
                    evt.Set();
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

    /// <summary>
    /// The certificate WebServerHttps serves: self-signed for the name, this machine's address and
    /// a DNS name, added to the machine's stores and bound to the HTTPS port.
    /// </summary>
    static class Cert {
        public static string GetLocalIPAddress() {
            foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList) {
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return IPAddress.Loopback.ToString();
        }

        public static void CreateInstallCert(int port, string certName, string ipAddress, string dnsName) {
            using (var rsa = System.Security.Cryptography.RSA.Create(2048)) {
                var request = new CertificateRequest("CN=" + certName, rsa, System.Security.Cryptography.HashAlgorithmName.SHA256,
                    System.Security.Cryptography.RSASignaturePadding.Pkcs1);
                var names = new SubjectAlternativeNameBuilder();
                names.AddIpAddress(IPAddress.Parse(ipAddress));
                names.AddDnsName(dnsName);
                names.AddDnsName("localhost");
                request.CertificateExtensions.Add(names.Build());
                // The certificate is valid from one day before now until five years after.
                X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
                // Re-imported so the private key is kept in the machine store with the certificate.
                var cert = new X509Certificate2(created.Export(X509ContentType.Pfx), (string)null,
                    X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
                // Adding it to Root makes this machine trust the self-signed certificate. Both
                // stores are LocalMachine stores opened for writing.
                foreach (StoreName storeName in new[] { StoreName.My, StoreName.Root }) {
                    var store = new X509Store(storeName, StoreLocation.LocalMachine);
                    store.Open(OpenFlags.ReadWrite);
                    store.Add(cert);
                    store.Close();
                }
                // Binds the certificate to the port on every IPv4 address, with a fresh random app
                // id on each call. Waiting for exit makes the binding finish before the listener
                // starts.
                var netsh = Process.Start(new ProcessStartInfo("netsh", "http add sslcert ipport=0.0.0.0:" + port + " certhash=" + cert.Thumbprint
                    + " appid={" + Guid.NewGuid() + "}") { UseShellExecute = false, CreateNoWindow = true });
                netsh.WaitForExit();
            }
        }
    }
}
