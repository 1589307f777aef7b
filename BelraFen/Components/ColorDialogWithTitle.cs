/*
 * Shows the standard color picker under a custom caption: setting Title stores new text and clears
 * titleSet, and the next hook message writes the caption once through SetWindowText.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BelraFen.Components
{
    public class ColorDialogWithTitle : ColorDialog
    {
        private string title = string.Empty;
        private bool titleSet = false;

        [DllImport("user32.dll")]
        private static extern bool SetWindowText(IntPtr hWnd, string lpString);
        public string Title
        {
            get { return this.title; }
            set
            {
                // Null or unchanged text is ignored, so the caption is not written again.
                if (value != null && value != this.title)
                {
                    this.title = value;
                    this.titleSet = false;
                }
            }
        }

        protected override IntPtr HookProc(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            if (!this.titleSet)
            {
                SetWindowText(hWnd, this.title);
                this.titleSet = true;
            }

            return base.HookProc(hWnd, msg, wparam, lparam);
        }
    }
}
