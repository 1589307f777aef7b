// Stand-in for the outside ExtendedRichTextBox library (its RichTextBoxPrintCtrl): a RichTextBox
// that prints a range of its text into a page through the control's EM_FORMATRANGE message.
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExtendedRichTextBox
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        private const int EM_FORMATRANGE = 0x400 + 57;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public int cpMin;
            public int cpMax;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref FORMATRANGE lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Prints the characters from <paramref name="charFrom"/> up to <paramref name="charTo"/>
        /// into the margin bounds of the page and returns the index of the first character that
        /// did not fit.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            FORMATRANGE range = new FORMATRANGE();
            range.rc = ToTwips(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Right, e.MarginBounds.Bottom);
            range.rcPage = ToTwips(e.PageBounds.Left, e.PageBounds.Top, e.PageBounds.Right, e.PageBounds.Bottom);
            range.cpMin = charFrom;
            range.cpMax = charTo;

            IntPtr hdc = e.Graphics.GetHdc();
            IntPtr next;
            try
            {
                range.hdc = hdc;
                range.hdcTarget = hdc;
                // wParam 1 renders the text instead of only measuring it.
                next = SendMessage(Handle, EM_FORMATRANGE, (IntPtr)1, ref range);
            }
            finally
            {
                e.Graphics.ReleaseHdc(hdc);
            }
            // A null range frees the formatting data the control keeps for the device.
            SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
            return next.ToInt32();
        }

        // Page bounds come in hundredths of an inch; the control measures in twips (1/1440 inch).
        private static RECT ToTwips(int left, int top, int right, int bottom)
        {
            RECT rect;
            rect.Left = (int)(left * 14.4);
            rect.Top = (int)(top * 14.4);
            rect.Right = (int)(right * 14.4);
            rect.Bottom = (int)(bottom * 14.4);
            return rect;
        }
    }
}
