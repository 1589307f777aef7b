/*
 * Runs a two-step connect to the online caption server through the shared TelrafenOnline object.
 * Log in fills the room list from its initResponse, choosing a room fills that room's channels and
 * enables the PIN box when needed, and Connect sends the chosen room and channel. Each button is
 * disabled while its call is awaited, and any returned error text goes to the red status label.
 * Settings are saved only after a step succeeds, except the Chrome choice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Connect dialog of the online caption server: log in with e-mail and password, pick a room
    /// and a channel (PIN where the room has one), connect. Errors are shown in the dialog; on
    /// success the settings keep e-mail, password, room and the Chrome choice, and it closes.
    /// </summary>
    public class TelrafenOnlineForm : Form
    {
        TelrafenOnline online;

        TextBox txtEmail;
        TextBox txtPassword;
        Button btnLogin;
        ComboBox cmbRoom;
        ComboBox cmbChannel;
        TextBox txtPin;
        CheckBox chkChrome;
        Label lblStatus;
        Button btnConnect;
        Button btnCancel;

        public TelrafenOnlineForm(TelrafenOnline telrafenOnline)
        {
            online = telrafenOnline;
            InitializeComponent();

            txtEmail.Text = Program.settings.TelrafenOnlineEmail;
            txtPassword.Text = Program.settings.TelrafenOnlinePass;
            chkChrome.Checked = Program.settings.TelrafenOnlineOpenChrome;
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            btnLogin.Enabled = false;
            lblStatus.Text = "";
            // Clearing first means a failed login leaves no rooms or channels from an earlier
            // login.
            cmbRoom.Items.Clear();
            cmbChannel.Items.Clear();

            string error = await online.Login(txtEmail.Text.Trim(), txtPassword.Text);
            btnLogin.Enabled = true;
            if (error != null)
            {
                lblStatus.Text = error;
                return;
            }

            // Credentials are stored only after the server accepted them.
            Program.settings.TelrafenOnlineEmail = txtEmail.Text.Trim();
            Program.settings.TelrafenOnlinePass = txtPassword.Text;
            foreach (Room room in online.initResponse.rooms)
            {
                cmbRoom.Items.Add(room.name);
                // Matches the room saved on the last successful connect; the selection change
                // refills the channel list through cmbRoom_SelectedIndexChanged.
                if (room.name == Program.settings.TelrafenOnlineRoom)
                    cmbRoom.SelectedIndex = cmbRoom.Items.Count - 1;
            }
            if (cmbRoom.SelectedIndex < 0 && cmbRoom.Items.Count > 0)
                cmbRoom.SelectedIndex = 0;
            btnConnect.Enabled = cmbRoom.Items.Count > 0;
        }

        private void cmbRoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Valid because the combo items were added in the same order as initResponse.rooms.
            Room room = online.initResponse.rooms[cmbRoom.SelectedIndex];
            cmbChannel.Items.Clear();
            foreach (Channel channel in room.channel)
                cmbChannel.Items.Add(channel.name);
            if (cmbChannel.Items.Count > 0)
                cmbChannel.SelectedIndex = 0;
            // Rooms without a PIN disable the box, and Connect then sends null instead of its
            // text.
            txtPin.Enabled = room.hasPin;
        }

        private async void btnConnect_Click(object sender, EventArgs e)
        {
            if (cmbRoom.SelectedIndex < 0 || cmbChannel.SelectedIndex < 0)
                return;
            Room room = online.initResponse.rooms[cmbRoom.SelectedIndex];
            Channel channel = room.channel[cmbChannel.SelectedIndex];

            btnConnect.Enabled = false;
            lblStatus.Text = "";
            // Stored before connecting, so the choice is kept even when the connect fails.
            Program.settings.TelrafenOnlineOpenChrome = chkChrome.Checked;

            string error = await online.Connect(room, channel, room.hasPin ? txtPin.Text.Trim() : null);
            btnConnect.Enabled = true;
            if (error != null)
            {
                lblStatus.Text = error;
                return;
            }

            Program.settings.TelrafenOnlineRoom = room.name;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "Telrafen Online";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 300);

            txtEmail = AddRow("E-mail", new TextBox(), 0);
            txtPassword = AddRow("Password", new TextBox() { UseSystemPasswordChar = true }, 1);

            btnLogin = new Button() { Text = "Log in", Location = new Point(250, 78), Size = new Size(95, 25) };
            btnLogin.Click += btnLogin_Click;
            Controls.Add(btnLogin);

            cmbRoom = AddRow(GlobalStrings.TelrafenOnline_Room, new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 3);
            cmbRoom.SelectedIndexChanged += cmbRoom_SelectedIndexChanged;
            cmbChannel = AddRow("Channel", new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 4);
            txtPin = AddRow("PIN", new TextBox() { Enabled = false }, 5);

            chkChrome = new CheckBox() { Text = "Open in Chrome", Location = new Point(110, 205), AutoSize = true };
            Controls.Add(chkChrome);

            lblStatus = new Label() { Location = new Point(15, 232), Size = new Size(330, 28), ForeColor = Color.Red };
            Controls.Add(lblStatus);

            btnConnect = new Button() { Text = "Connect", Location = new Point(150, 265), Size = new Size(95, 25), Enabled = false };
            btnConnect.Click += btnConnect_Click;
            Controls.Add(btnConnect);

            btnCancel = new Button() { Text = "Cancel", Location = new Point(250, 265), Size = new Size(95, 25), DialogResult = DialogResult.Cancel };
            Controls.Add(btnCancel);

            CancelButton = btnCancel;
        }

        private T AddRow<T>(string caption, T control, int row) where T : Control
        {
            // Rows are 32 px apart starting at 15, e.g. row 3 (room) sits at 111; row 2 is left
            // empty for the Log in button at 78.
            int top = 15 + row * 32;
            Controls.Add(new Label() { Text = caption, Location = new Point(15, top + 3), Size = new Size(90, 20) });
            control.Location = new Point(110, top);
            control.Size = new Size(235, 22);
            Controls.Add(control);
            return control;
        }
    }
}
