using System;
using System.Drawing ;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace BelraFen
{
    public class BmpCaret : NativeWindow  //To access the WndProc
    {

        const int WM_USER = 0x400 ;
        const int WM_NOTIFY = 0x4e ;
        const int WM_REFLECT = WM_USER + 0x1c00 ;
        const int WM_PAINT = 0xf ;

        Bitmap caretbmp ;
        // GDI handle of caretbmp, made once per CreateCaret and reused on every message.
        IntPtr caretHbitmap ;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="CallingTextBox">The control for which to create caret</param>
        public BmpCaret(RichTextBox CallingTextBox) 
        {
            AssignHandle (CallingTextBox.Handle) ;
            CreateCaret ((int)CallingTextBox.Font.SizeInPoints) ;
        }

        [DllImport ("user32.dll")]
        static extern bool CreateCaret(IntPtr hWnd,   // handle to the owner window of the 
            // caret 
            IntPtr hBitmap,  // handle to the caret bitmap 
            int nWidth,   //  caret width 
            int nHeight ) ;// caret height 

        [DllImport ("User32.dll")]
        static extern bool ShowCaret(IntPtr hWnd) ;

        [DllImport ("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject) ;

        public Color color=Color.White;
        public void CreateCaret (int fontSize)
        {
            // Height is 1.3 times the point size, truncated: a 12-point font gives 15 pixels.
            // Fonts above 20 points get a 2-pixel bar.
            int height = (int)(fontSize*1.3);
            int width = 1;
            if (fontSize > 20)
                width = 2;
            caretbmp?.Dispose();
            caretbmp = new Bitmap(width, height) ;
           
            // The colour is read only here, so changing it takes effect on the next call.
            using (Graphics g = Graphics.FromImage(caretbmp))
                g.Clear(color);
            if (caretHbitmap != IntPtr.Zero)
                DeleteObject(caretHbitmap);
            caretHbitmap = caretbmp.GetHbitmap();
        } 

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so the caret set here replaces whatever caret the box
            // set while handling the same message.
            base.WndProc (ref m);
            
            if (m.Msg == WM_REFLECT+WM_NOTIFY /*8270*/ || m.Msg == WM_PAINT)
            {
                // With a bitmap handle given, the caret takes the bitmap's own size, so the zero
                // width and height are ignored.
                CreateCaret (Handle, caretHbitmap, 0, 0);
                ShowCaret (Handle);            
            }
        }
    } // class
}
