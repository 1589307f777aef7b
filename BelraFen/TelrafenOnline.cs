using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WpfEditor;

namespace BelraFen
{
    /// <summary>
    /// Client of the online caption server at Program.settings.TelrafenOnlineServer (ending in
    /// "/"). Every call is a POST of JSON (the shapes of interface.cs) to a path under it:
    /// login {email, password} → InitResponse; connect ConnectionData → LoginResponse;
    /// text?id= TextUpdate → DocSendResponse; reset?id= TextSend → DocSendResponse;
    /// back?id= → BackResponse; disconnect?id= → ConnectResponse. id is the connectionId from
    /// login. A refused call answers with an HTTP status, mapped by ErrorText.
    /// </summary>
    public class TelrafenOnline
    {
        public event EventHandler ChromeClosed;
        public event EventHandler<DisconnectEventArgs> Disconnected;
        public event EventHandler<TextFromEventArgs> TextFromServer;

        static HttpClient client = new HttpClient();

        public bool connected;
        /// <summary>Set by the document form when the parser has changes the server lacks.</summary>
        public bool updateAvailable;
        public bool requestInProgress;
        public bool backRequestInProgress;
        /// <summary>
        /// The server's text is replaced before the next change is sent: the changes that follow
        /// are counted from a new, empty document (a file opened while connected).
        /// </summary>
        public bool resetDocOnServer;
        /// <summary>
        /// Local change ID recorded before the server's text was loaded into the editor; the
        /// change after it (that load) is already the server's text and is not sent.
        /// </summary>
        public int skipChange = -1;
        /// <summary>Added to the local change ID to give the change number on the server.</summary>
        public int IDShift;
        /// <summary>The last change sent; the document form asks the parser for version + 1.</summary>
        public DocChangeInfo textSend = new DocChangeInfo(0, "");
        /// <summary>The parsed document when the connect dialog opens (null without a parser).</summary>
        public CURRENT_DOC currentDoc;
        public string currentRoomName = "";
        public string currentChannelName = "";

        public System.Windows.Forms.Timer sendTextTimer;

        /// <summary>Rooms of the logged-in account and its connection id; null before login.</summary>
        public InitResponse initResponse;
        /// <summary>Address of the joined room's page, opened in Chrome.</summary>
        string roomPage;

        /// <summary>The back channel is polled on every BACK_TICKS-th tick of sendTextTimer.</summary>
        const int BACK_TICKS = 4;
        int backTickCounter;
        Process chromeProcess;

        public TelrafenOnline()
        {
            sendTextTimer = new System.Windows.Forms.Timer();
            sendTextTimer.Interval = 500;
            sendTextTimer.Enabled = false;
            sendTextTimer.Tick += SendTextTimer_Tick;
        }

        private void SendTextTimer_Tick(object sender, EventArgs e)
        {
            if (connected && !requestInProgress && !backRequestInProgress && ++backTickCounter >= BACK_TICKS)
            {
                backTickCounter = 0;
                RunAsync(SRVFNC.back);
            }
        }

        /// <summary>Logs in and fills initResponse. Returns null, or the error text to show.</summary>
        public async Task<string> Login(string email, string password)
        {
            try
            {
                HttpResponseMessage response = await Post("login", new { email = email, password = password });
                if (!response.IsSuccessStatusCode)
                    return ErrorText(response.StatusCode);

                initResponse = await Read<InitResponse>(response);
                return null;
            }
            catch (Exception e)
            {
                return GlobalStrings.TelrafenOnline_NotConnected + ": " + e.Message;
            }
        }

        /// <summary>
        /// Joins a channel of a room with currentDoc. A server that already holds a text for the
        /// channel sends it back and it is offered through TextFromServer; otherwise the server
        /// takes currentDoc. Returns null, or the error text to show.
        /// </summary>
        public async Task<string> Connect(Room room, Channel channel, string pin)
        {
            try
            {
                CURRENT_DOC doc = currentDoc ?? new CURRENT_DOC { text = "", id = 0 };
                ConnectionData data = new ConnectionData();
                data.userId = initResponse.connectionId.ToString();
                data.roomId = room._id;
                data.docId = channel.id;
                data.pin = pin;
                data.text = doc.text ?? "";
                data.changeNum = doc.id;

                HttpResponseMessage response = await Post("connect", data);
                if (!response.IsSuccessStatusCode)
                    return ErrorText(response.StatusCode);

                LoginResponse login = await Read<LoginResponse>(response);
                connected = true;
                currentRoomName = room.name;
                currentChannelName = channel.name;
                roomPage = login.html;

                // The server now holds the text as of doc.id, so sending goes on from the next change.
                textSend = new DocChangeInfo(doc.id, textSend.title);
                IDShift = 0;
                skipChange = -1;
                resetDocOnServer = false;
                updateAvailable = true;

                if (!string.IsNullOrEmpty(login.document))
                {
                    TextFromServer?.Invoke(this, new TextFromEventArgs(login.lastChange, login.document));
                    // Declined: the server's text gives way to ours.
                    if (resetDocOnServer)
                    {
                        resetDocOnServer = false;
                        await Post("reset" + Query(), new TextSend { text = doc.text ?? "", reset = true });
                    }
                }

                if (Program.settings.TelrafenOnlineOpenChrome)
                    WatchChrome(true);
                return null;
            }
            catch (Exception e)
            {
                return GlobalStrings.TelrafenOnline_NotConnected + ": " + e.Message;
            }
        }

        public async Task RunAsync(SRVFNC srvFnc)
        {
            try
            {
                switch (srvFnc)
                {
                    case SRVFNC.sendText:
                        requestInProgress = true;
                        if (resetDocOnServer)
                        {
                            HttpResponseMessage reset = await Post("reset" + Query(), new TextSend { text = "", reset = true });
                            if (!reset.IsSuccessStatusCode)
                            {
                                Refused(reset.StatusCode);
                                Rewind();
                                break;
                            }
                            resetDocOnServer = false;
                        }

                        if (textSend.version == skipChange + 1)
                        {
                            skipChange = -1;
                            break;
                        }

                        TextUpdate update = new TextUpdate();
                        update.changeNum = textSend.version + IDShift;
                        update.json = JsonConvert.SerializeObject(textSend);
                        HttpResponseMessage response = await Post("text" + Query(), update);
                        if (!response.IsSuccessStatusCode)
                        {
                            Refused(response.StatusCode);
                            Rewind();
                        }
                        break;

                    case SRVFNC.back:
                        backRequestInProgress = true;
                        HttpResponseMessage back = await Post("back" + Query(), null);
                        // Another connection holding our channel means it was taken from us.
                        if (!back.IsSuccessStatusCode || (await Read<BackResponse>(back)).id != initResponse.connectionId.ToString())
                            ServerDisconnect();
                        break;

                    case SRVFNC.disconnect:
                        await RunAsyncDisconnect();
                        Disconnected?.Invoke(this, new DisconnectEventArgs(false));
                        break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Err " + e.Message);
                if (srvFnc == SRVFNC.sendText)
                    Rewind();
            }
            finally
            {
                if (srvFnc == SRVFNC.sendText)
                    requestInProgress = false;
                if (srvFnc == SRVFNC.back)
                    backRequestInProgress = false;
            }
        }

        /// <summary>
        /// Leaves the channel; the server keeps its text for a later connect. Raises no event, so it
        /// can be waited on from the UI thread.
        /// </summary>
        public async Task RunAsyncDisconnect()
        {
            if (!connected)
                return;
            connected = false;
            try
            {
                await Post("disconnect" + Query(), null);
            }
            catch (Exception e)
            {
                Console.WriteLine("Err " + e.Message);
            }
        }

        /// <summary>
        /// true opens the room's page in Chrome and raises ChromeClosed when that process ends;
        /// false stops watching it.
        /// </summary>
        public void WatchChrome(bool watch)
        {
            if (chromeProcess != null)
            {
                chromeProcess.Exited -= ChromeProcess_Exited;
                chromeProcess = null;
            }
            if (!watch || string.IsNullOrEmpty(roomPage))
                return;

            try
            {
                chromeProcess = Process.Start(new ProcessStartInfo("chrome", "--new-window " + roomPage) { UseShellExecute = true });
                if (chromeProcess != null)
                {
                    chromeProcess.EnableRaisingEvents = true;
                    chromeProcess.Exited += ChromeProcess_Exited;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Err " + e.Message);
            }
        }

        private void ChromeProcess_Exited(object sender, EventArgs e)
        {
            ChromeClosed?.Invoke(this, EventArgs.Empty);
        }

        private static string ErrorText(HttpStatusCode status)
        {
            switch ((int)status)
            {
                case 400: return GlobalStrings.TelrafenOnline_WrongDocumentID;
                case 401: return GlobalStrings.TelrafenOnline_WrongPassword;
                case 403: return GlobalStrings.TelrafenOnline_WrongPIN;
                case 404: return GlobalStrings.TelrafenOnline_WrongEmail;
                case 409: return GlobalStrings.TelrafenOnline_DocumentOccupied;
                case 410: return GlobalStrings.TelrafenOnline_NoAccess;
                case 429: return GlobalStrings.TelrafenOnline_RoomFull;
                default: return GlobalStrings.TelrafenOnline_UnknownError;
            }
        }

        /// <summary>410 Gone: the server has dropped this connection.</summary>
        private void Refused(HttpStatusCode status)
        {
            if (status == HttpStatusCode.Gone)
                ServerDisconnect();
        }

        private void ServerDisconnect()
        {
            connected = false;
            Disconnected?.Invoke(this, new DisconnectEventArgs(true));
        }

        /// <summary>The change was not taken: step back so the next tick sends it again.</summary>
        private void Rewind()
        {
            textSend = new DocChangeInfo(textSend.version - 1, textSend.title);
            updateAvailable = true;
        }

        private string Query()
        {
            return "?id=" + initResponse.connectionId;
        }

        private Task<HttpResponseMessage> Post(string path, object body)
        {
            string json = body == null ? "" : JsonConvert.SerializeObject(body);
            return client.PostAsync(new Uri(new Uri(Program.settings.TelrafenOnlineServer), path), new StringContent(json, Encoding.UTF8, "application/json"));
        }

        private static async Task<T> Read<T>(HttpResponseMessage response)
        {
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
