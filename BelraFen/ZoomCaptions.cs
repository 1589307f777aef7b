/*
 * Sends the text typed into an editor document to a caption endpoint in chunks over HTTP POST.
 * GetTextForZoom puts the unsent part of the document text in curText, moves curTextPos past it
 * and keeps the old position in backupCurTextPos. RunAsync then posts curText without awaiting it,
 * and Client_UploadStringCompleted handles the result. On success it raises the sequence number;
 * on a WebException it rolls curTextPos back so the same text is taken again, and raises ZoomError
 * once a failure is final.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using BelraFen.Properties;

namespace BelraFen
{
    public class ZoomCaptions
    {
        public static WebClientWithTimeout client = new WebClientWithTimeout();
        public static Uri baseURL;
        public event EventHandler<ZoomErrorArgs> ZoomError;
        /// <summary>
        /// Sequence number sent as seq; raised only after an upload succeeds.
        /// </summary>
        public int lastChangeID;
        /// <summary>
        /// Set before a post starts and cleared when the upload completes or throws.
        /// </summary>
        public bool requestInProgress;
        public bool connected;
        public char[] dividingChars = new char[] { ' ', '\t', '\n', ':', ';', ',', '!', '?', '\n', '\r' };
        /// <summary>
        /// Index in the document text up to which text has been taken for sending.
        /// </summary>
        public int curTextPos;
        /// <summary>
        /// Position before the last take, so a failed upload can restore it.
        /// </summary>
        public int backupCurTextPos;
        public string curText = "";

        public int timerCounter;
        /// <summary>
        /// Counts failures in a row on the retry path; reset by any success.
        /// </summary>
        public int retryCounter;
        
        public System.Windows.Forms.Timer sendTextTimer;

        public CONNECTION_STATE srvState;

        public ConnectResponse connectResponse;

        public ZoomCaptions()
        {
            // For HTTPS
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            client.Encoding = Encoding.UTF8;
            // The body is the raw curText string, not JSON.
            client.Headers[HttpRequestHeader.ContentType] = "text/plain";
            client.Headers[HttpRequestHeader.Accept] = "*/*";

            // Results of the upload are handled only here, because RunAsync does not await it.
            client.UploadStringCompleted += new UploadStringCompletedEventHandler( Client_UploadStringCompleted );

            sendTextTimer = new System.Windows.Forms.Timer();
            sendTextTimer.Interval = 1000;
            sendTextTimer.Enabled = false;
        }

        private void Client_UploadStringCompleted( object sender, UploadStringCompletedEventArgs e )
        {
            if ( e.Error != null )
            {
                // Only web errors roll the position back; any other error just clears
                // requestInProgress below.
                if ( e.Error.GetType().Name == nameof(WebException) )
                {
                    HttpWebResponse response = (HttpWebResponse)( (System.Net.WebException)e.Error ).Response;
                    bool exit = false;

                    // With no response, such as a timeout, the status counts as RequestTimeout and
                    // takes the retry path.
                    switch ( response?.StatusCode ?? HttpStatusCode.RequestTimeout )
                    {
                        case HttpStatusCode.BadRequest:
                            exit = true;
                            break;

                        case HttpStatusCode.Unauthorized:
                            exit = true;
                            break;

                        case HttpStatusCode.RequestTimeout:
                        case HttpStatusCode.InternalServerError:
                        case HttpStatusCode.BadGateway:
                        default:
                            retryCounter++;
                            // Starting from 0, the sixth failure in a row makes the counter 6,
                            // which ends retrying and raises the error.
                            if ( retryCounter > 5 )
                            {
                                exit = true;
                            }
                            break;
                    }

                    if ( exit )
                    {
                        OnZoomError( new ZoomErrorArgs( response ) );
                    }

                    // Rewinding makes the next GetTextForZoom take the failed text again.
                    curTextPos = backupCurTextPos;
                }
            }
            else
            {
                retryCounter = 0;
                lastChangeID++;
            }
            requestInProgress = false;
        }

        /// <summary>
        /// An invalid URL is ignored and leaves the previous baseURL in place.
        /// </summary>
        public void SetUrl( string url )
        {
            try
            {
                baseURL = new Uri( url );
            }
            catch
            {
            }
        }

        public async Task RunAsync( SRVFNC srvFnc )
        {
            try
            {
                System.Net.Http.HttpResponseMessage result = null;

                if ( srvFnc == SRVFNC.sendText )
                {
                    requestInProgress = true;

                    // Parameters are joined with "&" onto the base URL; with lastChangeID 3 and
                    // culture en-US the URL ends in "&seq=3&lang=en-US".
                    string url = baseURL?.AbsoluteUri + "&seq=" + lastChangeID.ToString() + "&lang=" + System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
                    // Not awaited; completion and errors are handled in
                    // Client_UploadStringCompleted. The two-argument upload posts and runs under
                    // the client's timeout.
                    client.UploadStringTaskAsync( url, curText );
                }

                if ( result == null || ! result.IsSuccessStatusCode )
                {
                    srvState = CONNECTION_STATE.noActivity;
                }
            }
            catch (System.Net.WebException error)
            {
                requestInProgress = false;
                string strResponse = ((HttpWebResponse)error.Response)?.StatusDescription;
                Console.WriteLine($"Err {strResponse}");
            }
            catch
            {
                requestInProgress = false;
                srvState = CONNECTION_STATE.noActivity;
            }
        }

        /// <summary>
        /// Returns true only when curText holds non-whitespace text to send.
        /// </summary>
        public bool GetTextForZoom( DocumentForm doc, bool force)
        {
            string text = doc.lastText.text;
            // The line break the editor ends its text with is left out, so textLength is where new
            // text is typed; an empty box gives a negative value and resets both positions below.
            int textLength = text.Length - Environment.NewLine.Length; // Padding added by RTB
            curText = string.Empty;
            backupCurTextPos = curTextPos;

            if ( textLength < 0 )
            {
                curTextPos = 0;
                backupCurTextPos = 0;
            }
            else if ( textLength > curTextPos )
            {
                int delta = 0;
                bool canGet = false;

                if ( Program.settings.ZoomSendChars )
                {
                    // With ZoomChars 20 and 15 unsent characters, nothing is taken and the method
                    // returns false unless force is set.
                    if ( textLength - curTextPos > Program.settings.ZoomChars || force )
                    {
                        canGet = true;
                    }
                }
                else
                {
                    canGet = true;
                }

                if ( canGet )
                {
                    if ( force )
                    {
                        // A forced take sends everything after curTextPos, and delta stays 0.
                        curText = text.Substring( curTextPos );
                    }
                    else
                    {
                        bool found = false;
                        // Searches backward for the last dividing character, so a partly typed
                        // word is held back. With curTextPos 0, textLength 7 and the last divider
                        // at index 5, delta is 2, curText takes 5 characters and curTextPos ends
                        // at 5.
                        for ( int i = textLength; i > curTextPos; i-- )
                        {
                            if ( dividingChars.Contains( text[ i ] ) )
                            {
                                delta = textLength - i;
                                curText = text.Substring( curTextPos, i - curTextPos );
                                found = true;
                                break;
                            }
                        }

                        // Without a divider the whole remainder is sent.
                        if ( !found )
                        {
                            curText = text.Substring( curTextPos );
                        }
                    }

                    curTextPos = textLength - delta;
                }
            } 
            else if (textLength <= curTextPos)
            {
                // After text is deleted the position is pulled back to the new end, so later
                // typing is sent from there.
                curTextPos = textLength;
            }

            return !string.IsNullOrWhiteSpace( curText );
        }

        public virtual void OnZoomError( ZoomErrorArgs e )
        {
            // Copying the delegate to a local first means an unsubscribe just before Invoke cannot
            // leave it null.
            System.EventHandler<ZoomErrorArgs> handler = ZoomError;

            handler?.Invoke( this, e );
        }
    }
}
