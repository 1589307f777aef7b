/*
 * Fills the shared CaptionsForm layout with YouTube settings: the constructor copies them into the
 * inherited controls, and Save writes them back with the URL trimmed. SetConnected records the
 * connection state on the YoutubeCaptions object passed in, whose current state was also handed to
 * the base constructor.
 */
namespace BelraFen
{
    /// <summary>
    /// YouTube caption settings: the caption ingestion URL YouTube gives (with its query) and when
    /// to send.
    /// </summary>
    public class YoutubeForm : CaptionsForm
    {
        private YoutubeCaptions youtubeCaptions;

        /// <summary>
        /// The base form receives the control name, its caption and the current connection state.
        /// </summary>
        public YoutubeForm(YoutubeCaptions captions) : base("txtURL", "Caption ingestion URL:", captions.connected)
        {
            this.youtubeCaptions = captions;
            this.Name = "YoutubeForm";
            this.Text = "YouTube captions";
            this.txtURL.Text = Program.settings.YoutubeURL;
            this.chkChars.Checked = Program.settings.YoutubeSendChars;
            this.numChars.Value = Program.settings.YoutubeChars;
            this.chkSeconds.Checked = Program.settings.YoutubeSendInactivity;
            this.numSeconds.Value = Program.settings.YoutubeSeconds;
            UpdateControls(null, System.EventArgs.Empty);
        }

        protected override void Save()
        {
            // Trimmed so stray spaces pasted with the URL are not stored.
            Program.settings.YoutubeURL = this.txtURL.Text.Trim();
            Program.settings.YoutubeSendChars = this.chkChars.Checked;
            Program.settings.YoutubeChars = (int)this.numChars.Value;
            Program.settings.YoutubeSendInactivity = this.chkSeconds.Checked;
            Program.settings.YoutubeSeconds = (int)this.numSeconds.Value;
        }

        protected override void SetConnected(bool connected)
        {
            youtubeCaptions.connected = connected;
        }
    }
}
