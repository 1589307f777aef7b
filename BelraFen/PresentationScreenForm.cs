/*
 * Shows text in a separate always-on-top window through a hosted WPF rich text box, with
 * presentation formatting (colors, font, alignment, line spacing, margins) set from the owning
 * document form. Each setter stores its value in a public field and forwards it to the WPF
 * control. Fullscreen mode saves the window state and border style, then goes borderless and
 * maximized, and restores both on exit. Escape moves focus back to the document form. A user close
 * is cancelled and the document form is asked to disable the presentation screen.
 */
using BelraFen.source.utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelraFen
{
    public partial class PresentationScreenForm : Form
    {
        /// <summary>
        /// Window state and border style saved on entering fullscreen, so leaving fullscreen can
        /// restore them.
        /// </summary>
        private FormWindowState windowState;
        private FormBorderStyle borderStyle = FormBorderStyle.None;
        private Boolean isFullscreen = false;
        private DocumentForm documentForm;
        public Color backgroundColor, textColor;
        public float lineSpacing = 1.0f;
        public Font font;
        public int align = 0;

        /// <summary>
        /// The WPF control that shows the text. The WinForms rtbPresentation only supplies the
        /// starting format values in the constructor.
        /// </summary>
        WpfRichTextBox.WpfRTB rtb;

        public PresentationScreenForm(DocumentForm form)
        {
            InitializeComponent();

            rtb = elementHost1.Child as WpfRichTextBox.WpfRTB;
            rtb.Focusable = true;

            this.documentForm = form; 

            // The defaults come from the designer's WinForms box, not from the WPF control, so the
            // two can differ until a setter runs.
            this.backgroundColor = this.rtbPresentation.BackColor; 
            this.textColor = this.rtbPresentation.ForeColor;
            this.font = this.rtbPresentation.Font;
            this.lineSpacing = this.rtbPresentation.LineSpacing; 
            this.windowState = WindowState;
            this.borderStyle = FormBorderStyle;
            this.isFullscreen = false;
        }


        protected override CreateParams CreateParams
        {
            get
            {
                // double buffered
                new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode).Demand();
                CreateParams cp = base.CreateParams;

                // WS_EX_COMPOSITED makes Windows paint the form and its children double-buffered,
                // which cuts flicker when text or layout changes.
                cp.ExStyle |= (int)BelraFen.source.utils.WindowHelper.ExtendedWindowStyles.WS_EX_COMPOSITED;

                return cp;
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public extern static int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);
        /// <summary>
        /// With wParam false, WM_SETREDRAW stops a control repainting. Each SuspendDrawing call
        /// must be followed by ResumeDrawing, or the control stays frozen.
        /// </summary>
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Escape is caught here, before the focused child control handles it. The base call still
        /// runs, so the key is passed on rather than consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                documentForm.Focus();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void SuspendDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
        }

        public void ResumeDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            // Turning redraw back on does not repaint changes made while it was off, so Refresh
            // forces the repaint.
            parent.Refresh();
        }

        public void toggleFullscreen()
        {
            // A hidden window is never switched to or from fullscreen.
            if (this.Visible)
            {
                setFullscreen(!this.isFullscreen);
            }
        }

        public void setFullscreen(bool isFullscreen)
        {
            if (isFullscreen)
            {
                this.windowState = this.WindowState;
                this.borderStyle = this.FormBorderStyle;
                
                this.TopMost = true;
                // The border is removed before maximizing, so the maximized window covers the
                // whole screen without a frame.
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // TopMost stays true when leaving fullscreen as well, so the window keeps floating
                // above others.
                this.TopMost = true;
                this.FormBorderStyle = this.borderStyle;
                this.WindowState = this.windowState;
            }

            this.isFullscreen = isFullscreen;
            documentForm.wpfrtb.FocusRtb(false);
        }

        public void setBackgroundColor(Color newBackgroundcolor)
        {
            // The form's own BackColor is set too, so the padded area around the hosted control
            // matches the text background.
            this.backgroundColor = this.BackColor = newBackgroundcolor;
            rtb.SetBackColor(newBackgroundcolor); 
        }

        public void setTextColor(Color newTextColor)
        {
            this.textColor = newTextColor;
            rtb.SetForeColor(newTextColor);
        }

        public void setAlign(int align)
        {
            this.align = align;
            rtb.SetAlign(align);
        }

        public void setFont(Font newFont)
        {
            this.font = newFont;

            rtb.SetFontPresent(newFont.Name, newFont.SizeInPoints, newFont.Bold, newFont.Italic);
        }


        public void setLineSpacing(float newLinespacing)
        {
            this.lineSpacing = newLinespacing;
            rtb.SetLineSpacing(newLinespacing);
        }

        public void setRtbFormat(FormatProfil format)
        {
            setBackgroundColor(format.backgroundColor);
            setTextColor(format.textColor);
            setFont(format.font);
            setLineSpacing(format.linespacing);
        }

        public void modifyFontsize(int increment)
        {
            // Sizes of 8 points or less are refused. For example, 12pt with increment -4 gives 8
            // and nothing changes, while -3 gives 9 and is applied.
            if (font.SizeInPoints + increment > 8)
            {
                Font fontNew = new Font(font.FontFamily, font.SizeInPoints + increment, font.Style);

                if (fontNew != null)
                {
                    this.font = fontNew;
                        
                    // Only the new size is passed to the WPF control. Family and style stay as
                    // they were.
                    rtb.ModifyFontSize(fontNew.SizeInPoints);
                }
            }
        }

        public void newText(string[] lines)
        {
            if (lines != null)
            {
                rtb.SetText(lines); 
            }
        }

        public void newText(string text)
        {
            // Empty or whitespace-only text is ignored, so the previous text remains shown.
            if (!string.IsNullOrWhiteSpace(text))
            {
                rtb.SetText(text); 
            }

        }

        public void updateBySettings()
        {
        }

        private void mnuFullscreenToggle_Click_1(object sender, EventArgs e)
        {
            toggleFullscreen();
        }

        private void mnuFullscreenClose_Click(object sender, EventArgs e)
        {
            setFullscreen(false);
        }

        private void PresentationScreenForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                documentForm.Focus();
            }
        }

        private void rtbPresentation_KeyDown(object sender, KeyEventArgs e)
        {
            PresentationScreenForm_KeyDown(sender, e);
        }

        private void PresentationScreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {        
            // Only a close started by the user is cancelled. Other reasons, such as application
            // shutdown, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                documentForm.setPresentationScreenEnabled(false);
            }
        }

        private void rtbPresentation_Resize(object sender, EventArgs e)
        {
            // Resize can fire during InitializeComponent, before the constructor assigns rtb, so
            // the null check is required.
            if (rtb != null)
            {
                rtb.ScrollDown();
            }
        }

        public void setMargins(MarginsForm margins)
        {
            // The margins become form padding, which insets the docked child controls.
            Padding = new Padding(margins.left, margins.top, margins.right, margins.bottom);
        }

        private void PresentationScreenForm_Shown(object sender, EventArgs e)
        {
            // Shrinking and restoring the width by one pixel forces a resize and layout pass right
            // after the form first appears.
            this.Width -= 1;
            this.Width += 1;
        }
    }
}
