/*
 * Puts the Zoom caption settings on the shared CaptionsForm layout. The constructor loads the Zoom
 * settings into the inherited controls, Save stores them, and SetConnected writes the state onto
 * the ZoomCaptions object given.
 */
namespace BelraFen
{
    /// <summary>
    /// Zoom caption settings: the API token (the caption URL Zoom gives, with its query) and when
    /// to send.
    /// </summary>
    public class ZoomForm : CaptionsForm
    {
        private ZoomCaptions zoomCaptions;

        public ZoomForm(ZoomCaptions captions) : base("txtToken", "API token (caption URL):", captions.connected)
        {
            this.zoomCaptions = captions;
            this.Name = "ZoomForm";
            this.Text = "Zoom captions";
            // The token is shown in the inherited txtURL box; only the name passed to the base
            // constructor is txtToken.
            this.txtURL.Text = Program.settings.ZoomToken;
            this.chkChars.Checked = Program.settings.ZoomSendChars;
            this.numChars.Value = Program.settings.ZoomChars;
            this.chkSeconds.Checked = Program.settings.ZoomSendInactivity;
            this.numSeconds.Value = Program.settings.ZoomSeconds;
            UpdateControls(null, System.EventArgs.Empty);
        }

        protected override void Save()
        {
            // Leading and trailing spaces are dropped before the token is stored.
            Program.settings.ZoomToken = this.txtURL.Text.Trim();
            Program.settings.ZoomSendChars = this.chkChars.Checked;
            Program.settings.ZoomChars = (int)this.numChars.Value;
            Program.settings.ZoomSendInactivity = this.chkSeconds.Checked;
            Program.settings.ZoomSeconds = (int)this.numSeconds.Value;
        }

        protected override void SetConnected(bool connected)
        {
            zoomCaptions.connected = connected;
        }
    }
}
