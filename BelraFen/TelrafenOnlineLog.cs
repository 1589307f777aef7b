using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    /// <summary>
    /// Window listing what is exchanged with the online caption server. The document form keeps one
    /// for the whole session, so closing it only hides it.
    /// </summary>
    public class TelrafenOnlineLog : Form
    {
        TextBox txtLog;

        public TelrafenOnlineLog()
        {
            Text = "Telrafen Online";
            ClientSize = new Size(500, 300);
            ShowInTaskbar = false;

            txtLog = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            Controls.Add(txtLog);

            FormClosing += TelrafenOnlineLog_FormClosing;
        }

        /// <summary>Appends text as given; callers end their lines with Environment.NewLine.</summary>
        public void Add(string text)
        {
            txtLog.AppendText(text);
        }

        private void TelrafenOnlineLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
