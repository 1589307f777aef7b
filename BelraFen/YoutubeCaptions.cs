/*
 * Sends newly typed editor text over HTTP as timestamped chunks. GetTextForYoutube compares the
 * editor text with curTextPos, cuts the new part at a word boundary and stores it in curText.
 * RunAsync posts curText to baseURL with a seq number taken from lastChangeID.
 * Client_UploadStringCompleted then clears requestInProgress; on success it advances lastChangeID,
 * and on failure it restores curTextPos so the same text is cut again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Collections.Specialized;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;

namespace BelraFen
{
    public class YoutubeCaptions
    {
        public event EventHandler<YoutubeErrorArgs> YoutubeError;

        /// <summary>
        /// Shared by all instances, like client, and set through SetUrl. It must already carry a
        /// query string, because RunAsync appends the sequence number with '&amp;'.
        /// </summary>
        public static Uri baseURL = null;

        public int lastChangeID = 0;

        public bool requestInProgress = false;

        public static WebClientWithTimeout client = new WebClientWithTimeout();

        public bool connected = false;

        /// <summary>
        /// Index in the editor text up to which text has been taken for sending. backupCurTextPos
        /// keeps its value from before the last cut so a failed upload can roll back.
        /// </summary>
        public int curTextPos = 0;
        public int backupCurTextPos = 0;

        public string curText = "";

        public int timerCounter = 0;

        public int retryCounter = 0;

        public System.Windows.Forms.Timer sendTextTimer;

        public CONNECTION_STATE srvState;

        public ConnectResponse connectResponse;

        /// <summary>
        /// The chunk cut for sending ends just before the last of these characters after
        /// curTextPos, so the next chunk starts with that character.
        /// </summary>
        public char[] dividingChars = new char[] { ' ', '\t', '\n', ':', ';', ',', '!', '?', '\n', '\r' };

        public YoutubeCaptions()
        {

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            client.Encoding = System.Text.Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/plain";
            client.Headers[HttpRequestHeader.Accept] = "*/*";
            client.UploadStringCompleted += Client_UploadStringCompleted;


            sendTextTimer = new System.Windows.Forms.Timer();
            sendTextTimer.Interval = 1000;
            sendTextTimer.Enabled = false;

        }

        private void Client_UploadStringCompleted(object sender, UploadStringCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // The exception is compared by type name, so only an exact WebException takes this
                // path; other errors leave curTextPos and retryCounter unchanged.
                if (e.Error.GetType().Name == nameof(WebException))
                {
                    var response = (HttpWebResponse)((WebException)e.Error).Response;
                    var raiseError = false;
                    if (response != null)
                    {
                        // 400 and 401 raise the error at once. Any other status counts a retry and
                        // raises only when retryCounter passes 5, that is on the sixth such
                        // failure since the last success. A null response raises nothing.
                        switch (response.StatusCode) {
                            case HttpStatusCode.BadRequest:
                                raiseError = true;
                                break;

                            case HttpStatusCode.Unauthorized:
                                raiseError = true;
                                break;
                       
                            default:
                                retryCounter = retryCounter + 1;
                                if (retryCounter > 5){
                                    raiseError = true;
                                }
                                break;
                        }
                    }
                    if (raiseError)
                    {
                        OnYoutubeError(new YoutubeErrorArgs(response));
                    }
                    // Rolls back so the next GetTextForYoutube cuts the unsent text again,
                    // together with anything typed since.
                    curTextPos = backupCurTextPos;
                }
            }
            else
            {
                retryCounter = 0;
                lastChangeID = lastChangeID + 1;
            }
            requestInProgress = false;
        }

        public void SetUrl(string url)
        {
            try
            {
                baseURL = new Uri(url);
            }
            catch { }
        }

        public async Task RunAsync(SRVFNC srvFnc)
        {
            try
            {
                HttpResponseMessage response = null;

                switch (srvFnc)
                {
                    case SRVFNC.sendText:

                        requestInProgress = true;

                        var uri = YoutubeCaptions.baseURL?.AbsoluteUri + "&seq=" + this.lastChangeID.ToString();

                        // The two-argument upload posts and runs under the client's timeout.
                        YoutubeCaptions.client.UploadStringTaskAsync(uri, curText);
                        break;
                }

                if (response == null || !response.IsSuccessStatusCode)
                {
                    this.srvState = CONNECTION_STATE.noActivity;
                }
            }
            catch (System.Net.WebException ex)
            {
                requestInProgress = false;
                System.Console.WriteLine("Err " + ((HttpWebResponse)ex.Response)?.StatusDescription);
            }
            catch (System.Exception)
            {
                requestInProgress = false;
                this.srvState = CONNECTION_STATE.noActivity;
            }
        }


        public bool GetTextForYoutube(DocumentForm doc, bool force)
        {
            var text = doc.lastText.text;
            
            // Length of the text without the line break the editor ends it with, so it is the
            // position where new text is typed. It is negative for empty text, which resets both
            // positions.
            var textLength = text.Length - Environment.NewLine.Length;

            curText = string.Empty;

            // Saved before any change so Client_UploadStringCompleted can restore it after a
            // failed upload.
            backupCurTextPos = curTextPos;
            //se zacne stevat od 1, meni je trebaj od 0
            if (textLength < 0)
            {
                curTextPos = 0;
                backupCurTextPos = 0;
            }
            else if (textLength > curTextPos)
            {
                var offset = 0;


                var doTextSend = false;
                // With YoutubeSendChars on, text is held back until more than YoutubeChars new
                // characters have gathered, unless force is set; with it off, any growth is sent.
                if (Program.settings.YoutubeSendChars)
                {
                    if (textLength - curTextPos > Program.settings.YoutubeChars | force)
                    {
                        doTextSend = true;
                    }
                }
                else {
                    doTextSend = true;
                }

                if (doTextSend)
                {
                    if (force)
                    {
                        curText = text.Substring(curTextPos);
                    }
                    else
                    {
                        int i;
                        // Walks back from textLength to the last dividing char after curTextPos.
                        // Example: for "ab cd\n" with a two-character Environment.NewLine,
                        // textLength is 4; the walk stops at the space at index 2, so "ab" is
                        // sent, offset is 2 and curTextPos becomes 2.
                        for (i = textLength; // Search from the text end 
                        ((i > curTextPos)  && !dividingChars.Contains(text[i]));
                        i-- // Went from the text end step by step 
                        )
                        {
                        } 

                        if (i == curTextPos)
                        {
                            curText = text.Substring(curTextPos);      
                        }
                        else
                        {
                            offset = textLength - i;
                            curText = text.Substring(curTextPos, i - curTextPos);
                        }    

                        
                    }
                    curTextPos = textLength - offset;
                }
            }
            else if (textLength <= curTextPos)
            {
                // The text shrank or is unchanged, so the position follows the text end and later
                // typing is picked up from there.
                curTextPos = textLength;
            }


            // curTextPos has already moved, so whitespace-only additions are skipped for good
            // rather than sent.
            if (string.IsNullOrWhiteSpace(curText))
            {
                return false;
            }


            var now = DateTime.Now.ToUniversalTime();

            // Body format: UTC time as yyyy-MM-ddThh:mm:ss.fff on the first line, then the text
            // with each line break turned into a space, ending with a newline. For a TimeSpan, hh
            // is the hour 00 to 23.
            curText = now.ToString("yyyy-MM-dd") + "T" + string.Format("{0:hh\\:mm\\:ss\\.fff}", now.TimeOfDay) + "\n" +
                        curText.Replace("\r\n"," ").Replace("\n", " ") + "\n";

            return true;
        }

        // Raises an event
        public virtual void OnYoutubeError(YoutubeErrorArgs e)
        {
            YoutubeError?.Invoke(this, e);
        }

        /// <summary>
        /// Posts text as a UTF-8 body with a fresh HttpClient limited by timeout and returns the
        /// status and body. A non-success status is returned, not thrown, while a timeout surfaces
        /// as an exception from PostAsync.
        /// </summary>
        async Task<WebResponseYT> CallUri(string url, TimeSpan timeout, string text)
        {

            Uri uri = new Uri(url);
            NameValueCollection queryDictionary = HttpUtility.ParseQueryString(uri.Query);

            Dictionary<string, string> postData = new Dictionary<string, string>();

            foreach (var key in queryDictionary.AllKeys)
            {
                postData[key] = queryDictionary[key];
            }


            var client = new HttpClient();
            client.Timeout = timeout;
         
            var content = new StringContent(text, Encoding.UTF8);

            var response = await client.PostAsync(url, content);


            var responseString = await response.Content.ReadAsStringAsync();

            return new WebResponseYT(response.StatusCode, responseString);


        }

    }

    public class WebResponseYT
    {
        public WebResponseYT(System.Net.HttpStatusCode httpStatusCode, String response)
        {
            this.HttpStatusCode = httpStatusCode;
            this.Response = response;
        }

        public System.Net.HttpStatusCode HttpStatusCode { get; }
        public string Response { get; }
    }

}
