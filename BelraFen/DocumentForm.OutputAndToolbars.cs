/*
 * Connects the form's output and formatting controls to the WPF rich text editor (`wpfrtb`), the
 * secondary presentation screen, the video stream output and the Zoom, YouTube and online caption
 * connections. Toolbar buttons and menu items write formatting into the editor. `GetStylesUI`
 * reads the format at the caret back into the toolbar after key-up and mouse-up. A Tag value of
 * "1" on the paragraph combo box keeps that read-back from feeding into the editor again. Video
 * and font handlers change the shared `Program.settings` and then call `Program.SetVideoOutput` or
 * refresh the scripted player. Each server dialog attaches a tick handler that pushes new text,
 * and error and disconnect callbacks are marshalled to the UI thread to update the status label.
 */
using BelraFen.Components;
using BelraFen.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WpfEditor;

namespace BelraFen
{
    public partial class DocumentForm : Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate
    {
        #region Form ui control

        //=====================================================
        // SetScriptedPlayerSize
        //=====================================================
        private void setScriptedPlayerSize(int size)
        {
            // Places the splitter so the lower panel is `Program.settings.ScriptedPlayerSize`
            // high. For example, a container 700 high with a setting of 250 gives a distance of
            // 450. If that assignment throws, for instance because the distance breaks the panel
            // minimum sizes, the flag triggers a fallback.
            bool error = false;
            try
            {
                scriptedPlayerSplitContainer.SplitterDistance = scriptedPlayerSplitContainer.Height - Program.settings.ScriptedPlayerSize;
            }
            catch { error = true; }

            if (error)
            {
                try
                {
                    // The fallback leaves a 200-pixel lower panel, and only when the container is
                    // taller than 200, so the distance stays positive. Any further exception is
                    // swallowed and the splitter stays where it was.
                    if (scriptedPlayerSplitContainer.Height > 200)
                        scriptedPlayerSplitContainer.SplitterDistance = scriptedPlayerSplitContainer.Height - 200;
                }
                catch { }
            }
        }

        //==============================================
        // CalculateMinimalSize
        //==============================================
        private void calculateMinimalSize()
        {
            try
            {
                // The shortcuts form recomputes its minimum first, so the `MinimumSize.Width`
                // copied into both splitter panel minimums is current. If anything throws, the
                // earlier minimums remain.
                shortcutsForm.calculateMinimalSize();
                shortcutsSplitContainer.Panel2MinSize = shortcutsForm.MinimumSize.Width;
                messagesSplitContainer.Panel1MinSize = shortcutsForm.MinimumSize.Width;
                // Stops the lower panel of the scripted player splitter from shrinking below
                // `Program.defaultInnerWinHeight`.
                scriptedPlayerSplitContainer.Panel2MinSize = Program.defaultInnerWinHeight;
            }
            catch { }
        }
        #endregion

        #region Presentation Screen

        /// <summary>
        /// Change paragraph format
        /// </summary>
        public void setRtbPresentationFormat(FormatProfil format)
        {
            // The format is applied to the presentation screen before `updateUIOutput` runs, so
            // the output controls are refreshed after the change.
            presentationScreen.setRtbFormat(format);
            updateUIOutput();
        }

        /// <summary>
        /// Enabeled/Disable secondary screen with presentation
        /// </summary>
        public void setPresentationScreenEnabled(bool isEnabled)
        {
            // The menu item and the toolbar button mirror one flag. It is set before
            // `updatePresentation`, because that method only pushes text when
            // `mnuSecondaryScreenEnabled` is checked.
            mnuSecondaryScreenEnabled.Checked = isEnabled;
            tbrSecondaryScreen.Checked = isEnabled;
            if (isEnabled)
            {
                // The current editor text is pushed before the screen is shown, so it never shows
                // stale text. Focus then goes back to the editor after `Show`.
                updatePresentation();
                presentationScreen.Show();
                wpfrtb.FocusRtb(false);
            }
            else
                presentationScreen.Hide();
        }

        private void setPresScrLineSpacing (float linespacing)
        {
            try
            {
                // If setting the spacing throws, the message box shows the exception text and
                // `updateUIOutputLinespacing` is skipped, so the menu keeps its previous state.
                presentationScreen.setLineSpacing(linespacing);
                updateUIOutputLinespacing();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
                return;
            }
        }

        private void setPresScrAlignment(HorizontalAlignment alignment)
        {
            //align
            presentationScreen.setAlign((int)alignment);
            updateUIOutputAlignment();
        }

        private void setPresScrFontStyle()
        {
            // Only bold is taken from `mnuOutputBold`. Family and size come from the current
            // presentation font, and any other style on it is not carried over.
            FontStyle fontStyle = FontStyle.Regular;
            if (mnuOutputBold.Checked)
                fontStyle |= FontStyle.Bold;

            Font myFont = new Font(presentationScreen.font.FontFamily, presentationScreen.font.SizeInPoints, fontStyle);

            if (myFont != null)
            {
                // The new font is stored in the screen's field and also applied, so later calls
                // here read the updated family and size.
                presentationScreen.font = myFont;
                presentationScreen.setFont(myFont);
            }
        }
        
        private void updatePresentation()
        {
            // While the secondary screen is disabled its text is not updated.
            // `setPresentationScreenEnabled(true)` calls this again after the flag is set, so the
            // screen catches up when it is re-enabled.
            if (mnuSecondaryScreenEnabled.Checked)
                presentationScreen.newText(wpfrtb.GetText());
        }

        //=====================================================
        // GetLineSpacingList
        //=====================================================        
        public static Dictionary<string, float> getLineSpacingList()
        {
            // Maps the localized display names to line-spacing multipliers and builds a new
            // dictionary on every call. The collection initializer uses `Add`, so two equal
            // localized names would throw `ArgumentException`.
            return new Dictionary<string, float>()
            {
              { GlobalStrings.Format_LinespacingSingle, 1.0f },
              { GlobalStrings.Format_Linespacing115, 1.15f },
              { GlobalStrings.Format_Linespacing15, 1.5f },
              { GlobalStrings.Format_LinespacingDouble, 2.0f }
            };
        }
        #endregion

        #region Output Toolbar + Font Toolbar
        private void InlineFormatButton_Click(object sender, EventArgs e)
        {
            // The sender's tag picks which inline style to change, and the matching toolbar
            // button's `Checked` state is passed as on or off. A tag that matches no case does
            // nothing.
            switch (senderTagIntParser(sender, 0))
            {
                case (int)FormatTags.BOLD:
                    wpfrtb.SetBold(tsbInlineBold.Checked);
                    break;
                case (int)FormatTags.ITALIC:
                    wpfrtb.SetItalic(tsbInlineItalic.Checked);
                    break;
                case (int)FormatTags.UNDERLINE:
                    wpfrtb.SetUnderline(tsbInlineUnderline.Checked);
                    break;
                case (int)FormatTags.SMALLCAPS:
                    wpfrtb.SetSmallCaps(tsbInlineSmallCaps.Checked);
                    break;
                // Subscript and superscript are exclusive on the toolbar: turning one on in the
                // editor unchecks the other button. The editor gets no separate call for the other
                // style.
                case (int)FormatTags.SUBSCRIPT:
                    wpfrtb.SetSubscript(tsbInlineSubscript.Checked);
                    tsbInlineSuperscript.Checked = false;
                    break;
                case (int)FormatTags.SUPERSCRIPT:
                    wpfrtb.SetSuperscript(tsbInlineSuperscript.Checked);
                    tsbInlineSubscript.Checked = false;
                    break;                
            }//switch
        }

        //============================================
        // rtbDoc_Focus
        //============================================
        private void rtbDoc_Enter(object sender, EventArgs e)
        {
            // `panel1` turns blue while the editor has focus and transparent when it loses focus,
            // acting as a focus frame.
            panel1.BackColor = Color.Blue;
        }

        private void rtbDoc_Leave(object sender, EventArgs e)
        {
            panel1.BackColor = Color.Transparent;
        }

        //====================================================
        // LineSpacing - output menu
        //====================================================        
        private void mnuOutputLineSpacing_DropDownOpening(object sender, EventArgs e)
        {
            // Check marks are refreshed just before the dropdown opens, so they match the
            // presentation screen's current state.
            updateUIOutputLinespacing();
        }

        //====================================================
        // Output align
        //====================================================
        private void mnuOutputAlign_DropDownOpening(object sender, EventArgs e)
        {
            // Refreshes the alignment checks just before the dropdown opens, like the line-spacing
            // menu.
            updateUIOutputAlignment();
        }
        #endregion

        private void UpdateScriptPlayerUI()
        {
            // Copies the editor's font family, the bold menu state and the editor's current font
            // size into settings. The scripted player's color/font and resize calls come after, so
            // they run with these values already stored.
            Program.settings.FontFamily = wpfrtb.GetFontFamily();
            Program.settings.FontBold = mnuBold.Checked;
            Program.settings.FontSize = wpfrtb.currentFontSize;
            scriptedPlayerForm.ColorsFont();
            scriptedPlayerForm.SubResize();
        }

        private void tsFindTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return in the find box is consumed (`Handled` plus `SuppressKeyPress`), so no key
            // press reaches the box. Blank or whitespace text is ignored. The find form is created
            // on first use and reused, and the term is copied into its textbox before `FindNext`.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (String.IsNullOrWhiteSpace(tsFindTextBox.Text) == false)
                {
                    if (findReplaceForm == null)
                        findReplaceForm = new FindReplaceForm(this);

                    findReplaceForm.txtSearchTerm.Text = tsFindTextBox.Text;
                    findReplaceForm.FindNext(tsFindTextBox.Text);
                }//if
            }//if
        }

        private void tsFindTextBox_Enter(object sender, EventArgs e)
        {
        }

        private void tsFindTextBox_Leave(object sender, EventArgs e)
        {
        }

        //==========================================
        // FontChange
        //==========================================
        private void tscbFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // `SelectedIndex` is -1 when no font is selected, and that case is ignored.
            if (tscbFont.SelectedIndex < 0) return;

            try
            {
                // The editor gets focus before the family is applied to the document, and the
                // scripted player settings are synced afterwards. Any exception is shown in a
                // message box.
                wpfrtb.FocusRtb(false);
                wpfrtb.SetFontFamilyDoc(tscbFont.Text);
                UpdateScriptPlayerUI();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        //=====================================================
        // DocumentForm_KeyDown - zoom font
        //=====================================================
        private void DocumentForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl with plus or minus, from the numpad or the main keyboard, changes the font
            // size. With Shift it targets the output font-size menu items, otherwise the editor's.
            // `PerformClick` reuses the menu handlers.
            if (e.Control)
            {
                if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
                {
                    if (e.Shift)
                        mnuOutputIncreaseFontSize.PerformClick();
                    else
                        mnuIncreaseFontSize.PerformClick();
                }
                else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
                {
                    if (e.Shift)
                        mnuOutputDecreaseFontSize.PerformClick();
                    else
                        mnuDecreaseFontSize.PerformClick();
                }
            }
        }

        //====================================================================================
        // Main toolbar
        //====================================================================================       

        private void mnuMainToolbar_CheckedChanged(object sender, EventArgs e)
        {
            // The main toolbar's visibility follows the menu item's check state.
            if (mnuMainToolbar.Checked == true)
                tsMainToolbar.Visible = true;
            else
                tsMainToolbar.Visible = false;
        }

        private void mnuInlineFormating_CheckedChanged(object sender, EventArgs e)
        {
            // The inline formatting toolbar's visibility follows its menu item.
            if (mnuInlineFormating.Checked == true)
                tsInlineFormating.Visible = true;
            else
                tsInlineFormating.Visible = false;
        }

        private void GetStylesUI()
        {
            // Reads the paragraph level and inline styles at the caret and mirrors them into the
            // toolbar. A paragraph level below Body (a heading) disables and unchecks all inline
            // buttons. The per-style `Checked` assignments that follow still run, so a disabled
            // button can end up checked if the heading reports that style.
            var parStyles = wpfrtb.GetCurrentFormat();

            //paragraph format
            if (parStyles.headerNum != tscParagraphFormat.SelectedIndex)
            {
                // Tag "1" makes `tscParagraphFormat_SelectedIndexChanged` skip its body, so
                // mirroring the caret's level does not call `SetParStyle` back on the editor. The
                // Tag must go back to "0" afterwards, or user selections would be ignored too.
                tscParagraphFormat.Tag = "1";        //do not perform combobox check
                tscParagraphFormat.SelectedIndex = parStyles.headerNum;
                tscParagraphFormat.Tag = "0";        //enable combobox check            
            }//if

             //toggle inline formatting if paragraph is not body
            if (parStyles.headerNum < (int)ERTFHeading.Body)
                EnableInlineFormating(false);
            else
                EnableInlineFormating(true);

            //bold
            if (parStyles.IsTextBold)
                tsbInlineBold.Checked = true;
            else
                tsbInlineBold.Checked = false;

            //italic
            if (parStyles.IsTextItalic)
                tsbInlineItalic.Checked = true;
            else
                tsbInlineItalic.Checked = false;

            //underline
            if (parStyles.IsTextUnderline)
                tsbInlineUnderline.Checked = true;
            else
                tsbInlineUnderline.Checked = false;

            //superscript
            if (parStyles.IsSuperscript)
                tsbInlineSuperscript.Checked = true;
            else
                tsbInlineSuperscript.Checked = false;

            //subscript
            if (parStyles.IsSubscript)
                tsbInlineSubscript.Checked = true;
            else
                tsbInlineSubscript.Checked = false;

            //smallcaps
            if (parStyles.IsSmallCaps)
                tsbInlineSmallCaps.Checked = true;
            else
                tsbInlineSmallCaps.Checked = false;

            
        }

        /// <summary>
        /// Enables or disables all six inline buttons together. Disabling also clears their checks,
        /// so no heading shows a leftover inline style.
        /// </summary>
        private void EnableInlineFormating(bool enable)
        {
            tsbInlineItalic.Enabled = enable;
            tsbInlineUnderline.Enabled = enable;
            tsbInlineSuperscript.Enabled = enable;
            tsbInlineSubscript.Enabled = enable;
            tsbInlineSmallCaps.Enabled = enable;
            tsbInlineBold.Enabled = enable;

            if (enable == false)
            {
                tsbInlineItalic.Checked = false;
                tsbInlineUnderline.Checked = false;
                tsbInlineSuperscript.Checked = false;
                tsbInlineSubscript.Checked = false;
                tsbInlineSmallCaps.Checked = false;
                tsbInlineBold.Checked = false;
            }
        }

        //=====================================================
        // SelectionChanged
        //=====================================================
        private void rtbDoc_KeyUp(object sender, KeyEventArgs e)
        {
            // Return starts a new paragraph, so the combo is set to Body. The Tag is not "1" here,
            // so the change handler also applies Body style in the editor before `GetStylesUI`
            // re-reads the caret format.
            if (e.KeyCode == Keys.Return)
                tscParagraphFormat.SelectedIndex = (int)ERTFHeading.Body;
            GetStylesUI();
        }

        private void rtbDoc_MouseUp(object sender, MouseEventArgs e)
        {
            // A mouse click can move the caret into different formatting, so the toolbar is
            // re-read.
            GetStylesUI();
        }

        private void tscParagraphFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag "0" marks a user selection; "1" marks a change made in code. The Tag must be
            // non-null because `ToString` is called on it.
            var cbm = sender as ToolStripComboBox;
            if (cbm.Tag.ToString() == "0")
            {
                // An index outside 0..Body falls back to style 0.
                int style = 0;
                if (tscParagraphFormat.SelectedIndex >= 0 && tscParagraphFormat.SelectedIndex <= (int)ERTFHeading.Body)
                    style = tscParagraphFormat.SelectedIndex;

                // The cast picks the `Paragraph` overload of `SetParStyle`. Focus returns to the
                // hosted WPF control so typing continues there, and inline buttons stay enabled
                // only for Body.
                wpfrtb.SetParStyle((System.Windows.Documents.Paragraph)null, style);
                elementHost1.Child.Focus();

                //toggle inline formatting depending on paragraph
                if (style != (int)ERTFHeading.Body)
                    EnableInlineFormating(false);
                else
                    EnableInlineFormating(true);
            }
        }

        /// <summary>
        /// Each inline menu item clicks its toolbar button, so every path goes through
        /// `InlineFormatButton_Click` and the button's `Checked` state.
        /// </summary>
        private void mnuInlineBold_Click(object sender, EventArgs e)
        {
            tsbInlineBold.PerformClick();
        }

        private void menuInlineItalic_Click(object sender, EventArgs e)
        {
            tsbInlineItalic.PerformClick();
        }

        private void menuInlineSmallCaps_Click(object sender, EventArgs e)
        {
            tsbInlineSmallCaps.PerformClick();
        }

        private void menuInlineUnderline_Click(object sender, EventArgs e)
        {
            tsbInlineUnderline.PerformClick();
        }

        private void menuInlineSuperscript_Click(object sender, EventArgs e)
        {
            tsbInlineSuperscript.PerformClick();
        }

        private void menuInlineSubscript_Click(object sender, EventArgs e)
        {
            tsbInlineSubscript.PerformClick();
        }
       
        private void tsMainToolbar_EndDrag(object sender, EventArgs e)
        {
            // After a drag, the vertical order is saved: `InlineFormatPos` becomes 2 when the main
            // toolbar is above the inline toolbar, otherwise 1. `ToolbarsOrder` then lays the
            // toolbars out from that value.
            if (tsMainToolbar.Top < tsInlineFormating.Top)
                Program.settings.InlineFormatPos = 2;
            else
                Program.settings.InlineFormatPos = 1;
            ToolbarsOrder();
        }

        private void mnuVideoStreaming_Click(object sender, EventArgs e)
        {
            // The menu item's check state starts or stops the video server and is mirrored onto
            // the toolbar button.
            Program.ToggleVideoServer(mnuVideoStreaming.Checked);
            tsbVideo.Checked = mnuVideoStreaming.Checked;
        }

        private void mnuVideoFont_Click(object sender, EventArgs e)
        {
            try
            {
                // When a font name is stored, the dialog is pre-filled with it. Only bold is kept
                // as a style, and an empty name leaves the dialog with no preset font.
                if (Program.settings.VideoFormatFontName != "")
                {
                    FontStyle fontStyle = FontStyle.Regular;
                    if (Program.settings.VideoFormatFontBold) fontStyle = FontStyle.Bold;
                    FontDialog1.Font = new Font(Program.settings.VideoFormatFontName, Program.settings.VideoFormatFontSize, fontStyle);
                }
                else
                    FontDialog1.Font = null;

                if (FontDialog1.ShowDialog() == DialogResult.OK)
                {
                    Program.settings.VideoFormatFontName = FontDialog1.Font.Name;
                    // The size is truncated to an integer, so 10.5 pt is stored as 10. Any
                    // exception, including a cancelled dialog path that throws, is swallowed with
                    // the settings unchanged past that point.
                    Program.settings.VideoFormatFontSize = (int)FontDialog1.Font.SizeInPoints;

                    if (FontDialog1.Font.Bold == true)
                        Program.settings.VideoFormatFontBold = true;
                    else
                        Program.settings.VideoFormatFontBold = false;
                    Program.SetVideoOutput();
                }
            }
            catch
            { }
        }

        private void mnuVideoTextColor_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is pre-filled with the stored color. Only OK stores the new color and
                // re-applies the video output, so Cancel leaves everything as it was.
                ColorDialogWithTitle colorDialogWithTitle = new ColorDialogWithTitle();
                colorDialogWithTitle.Color = Program.settings.VideoFormatTextColor;
                colorDialogWithTitle.Title = GlobalStrings.Dialog_TextColor_Title;
                if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
                {
                    Program.settings.VideoFormatTextColor = colorDialogWithTitle.Color;
                    Program.SetVideoOutput();
                }
            }
            catch
            { }
        }

        private void mnuVideoBackgroundColor_Click(object sender, EventArgs e)
        {
            try
            {
                // The background color follows the same pre-fill, store-on-OK and re-apply flow as
                // the text color.
                ColorDialogWithTitle colorDialogWithTitle = new ColorDialogWithTitle();
                colorDialogWithTitle.Color = Program.settings.VideoFormatBackgroundColor;
                colorDialogWithTitle.Title = GlobalStrings.Dialog_TextColor_Title;
                if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
                {
                    Program.settings.VideoFormatBackgroundColor = colorDialogWithTitle.Color;
                    Program.SetVideoOutput();
                }
            }
            catch
            { }
        }

        private void mnuVideoLeft_Click(object sender, EventArgs e)
        {
            // One handler serves the Left, Center and Right items, whose tags are "0", "1" and
            // "2". Only the item whose tag matches the clicked one stays checked. For example,
            // Center (tag "1") checks only `mnuVideoCenter` and sets `VideoFormatAlign` to 1. A
            // non-numeric tag would make `Int32.Parse` throw.
            var tag = (sender as ToolStripMenuItem).Tag as string;
            if (tag != "0")
                mnuVideoLeft.Checked = false;
            else
                mnuVideoLeft.Checked = true;

            if (tag != "1")
                mnuVideoCenter.Checked = false;
            else
                mnuVideoCenter.Checked = true;

            if (tag != "2")
                mnuVideoRight.Checked = false;
            else
                mnuVideoRight.Checked = true;

            Program.settings.VideoFormatAlign = Int32.Parse(tag);
            Program.SetVideoOutput();
        }

        private void mnuVideoBorderColor_Click(object sender, EventArgs e)
        {
            try
            {
                // The border color follows the same pre-fill, store-on-OK and re-apply flow.
                ColorDialogWithTitle colorDialogWithTitle = new ColorDialogWithTitle();
                colorDialogWithTitle.Color = Program.settings.VideoFormatBorderColor;
                colorDialogWithTitle.Title = GlobalStrings.Dialog_TextColor_Title;
                if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
                {
                    Program.settings.VideoFormatBorderColor = colorDialogWithTitle.Color;
                    Program.SetVideoOutput();
                }
            }
            catch
            { }
        }

        private void mnuVideoVideo_Click(object sender, EventArgs e)
        {
            // The dialog's width and height are compared with the stored values before they are
            // overwritten, so the restart notice appears only when the resolution actually
            // changes. All four values are stored on OK.
            using (BelraFen.VideoSettings form = new VideoSettings())
            {
                var dlgResult = form.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    if (Program.settings.VideoFormatWidth != form.videoWidth ||
                        Program.settings.VideoFormatHeight != form.videoHeight)
                        MessageBox.Show("Application has to be restarted for new stream resolution.");

                    Program.settings.VideoMargin = form.videoMargin;
                    Program.settings.VideoFormatWidth = form.videoWidth;
                    Program.settings.VideoFormatHeight = form.videoHeight;
                    Program.settings.VideoNumLines = form.videoLines;
                    Program.SetVideoOutput();
                }
            }
        }

        private void mnuVideoWider_Click(object sender, EventArgs e)
        {
            // The border size is clamped to 0..20, so Wider at 20 stays 20 and Narrower at 0 stays
            // 0.
            Program.settings.VideoFormatBorderSize++;
            if (Program.settings.VideoFormatBorderSize > 20)
                Program.settings.VideoFormatBorderSize = 20;
            Program.SetVideoOutput();
        }

        private void mnuVideoNarrower_Click(object sender, EventArgs e)
        {
            Program.settings.VideoFormatBorderSize--;
            if (Program.settings.VideoFormatBorderSize < 0)
                Program.settings.VideoFormatBorderSize = 0;
            Program.SetVideoOutput();
        }

        private void mnuVideoNone_Click(object sender, EventArgs e)
        {
            // Removes the border by setting its size to 0 and re-applying the output.
            Program.settings.VideoFormatBorderSize = 0;
            Program.SetVideoOutput();
        }

        private void mnuTextFormat_DropDownOpening(object sender, EventArgs e)
        {
            // The menu checks are copied from the toolbar buttons just before the menu opens, so
            // both show the same inline styles.
            mnuInlineBold.Checked = tsbInlineBold.Checked;
            mnuInlineItalic.Checked = tsbInlineItalic.Checked;
            mnuInlineUnderline.Checked = tsbInlineUnderline.Checked;
            mnuInlineSubscript.Checked = tsbInlineSubscript.Checked;
            mnuInlineSuperscript.Checked = tsbInlineSuperscript.Checked;
            mnuInlineSmallCaps.Checked = tsbInlineSmallCaps.Checked;
        }
        
        private void tsbVideo_Click(object sender, EventArgs e)
        {
            // The toolbar button goes through the menu item so server toggling and check syncing
            // live in one handler.
            mnuVideoStreaming.PerformClick();
        }

        /// <summary>
        /// Follows `ActiveControl` down through nested containers to the innermost focused control.
        /// For example, form, then SplitContainer, then TextBox returns the TextBox. If a container
        /// has no active control, the result is null.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            ContainerControl container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        private void DocumentForm_Shown(object sender, EventArgs e)
        {
            // Layout is resumed before the window state and focus changes below.
            ResumeLayout();

            //position and size
            if (Program.settings.Maximized)
                WindowState = FormWindowState.Maximized;

            // Focus first goes to the find box, and the paragraph combo is set to Body under the
            // Tag guard, so nothing is applied to the document.
            tsFindTextBox.Focus();

            //paragraph format text box
            tscParagraphFormat.Tag = "1";                       // do not perform combobox check
            tscParagraphFormat.SelectedIndex = (int)ERTFHeading.Body;                //body
            tscParagraphFormat.Tag = "0";                       // enable combobox check

            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                // About 100 ms later the editor takes focus. The call goes through the editor's
                // dispatcher because the WPF control may only be touched on its own thread.
                System.Threading.Thread.Sleep(100);

                wpfrtb.Dispatcher.Invoke(new Action(() =>
                {
                    wpfrtb.FocusRtb(true);
                }));
            });
        }

        private void DocumentForm_ClientSizeChanged(object sender, EventArgs e)
        {
            // Every client-size change re-applies the stored splitter position, so the lower panel
            // keeps its height while the window resizes.
            setScriptedPlayerSize(Program.settings.ScriptedPlayerSize);
        }

        #region Server Dialogs
        //==============================================
        // Open Server window
        //==============================================
        void OpenZoomDlg()
        {
            // Any result other than Cancel sets up sending. The start position becomes the last
            // index of `lastText` (length 10 gives 9). An empty text gives -1, which is clamped to
            // 0.
            using (var form = new ZoomForm(zoomCaptions))
            {
                var dlgResult = form.ShowDialog();
                if (dlgResult != DialogResult.Cancel)
                {
                    //-----------------------------------
                    // connect to Zoom
                    //-----------------------------------
                    zoomCaptions.curTextPos = lastText.text.Length - 1;
                    if (zoomCaptions.curTextPos < 0) zoomCaptions.curTextPos = 0;
                    if (zoomCaptions.connected)
                    {
                        // The handler is removed before it is added, so opening the dialog again
                        // never attaches it twice. The timer is enabled only while connected and
                        // disabled otherwise.
                        zoomCaptions.SetUrl(Program.settings.ZoomToken);
                        statusBarServerState.Visible = true;
                        SetServerStatusLabel(GlobalStrings.Zoom_ConnectedToZoom, false);

                        //setup timer
                        zoomCaptions.sendTextTimer.Tick -= zoomSendTextTimer_Tick;
                        zoomCaptions.sendTextTimer.Tick += zoomSendTextTimer_Tick;
                        zoomCaptions.sendTextTimer.Enabled = true;
                    }
                    else
                    {
                        SetServerStatusLabel("", false);
                        zoomCaptions.sendTextTimer.Enabled = false;
                    }
                }//ok
            }//using
        }

        //==============================================
        // Open Youtube Server window
        //==============================================
        void OpenYoutubeDlg()
        {
            // Same flow as the Zoom dialog, using the YouTube URL setting and its own timer and
            // tick handler.
            using (var form = new YoutubeForm(youtubeCaptions))
            {
                var dlgResult = form.ShowDialog();
                if (dlgResult != DialogResult.Cancel)
                {
                    //-----------------------------------
                    // connect to Youtube
                    //-----------------------------------
                    youtubeCaptions.curTextPos = lastText.text.Length - 1;
                    if (youtubeCaptions.curTextPos < 0) youtubeCaptions.curTextPos = 0;
                    if (youtubeCaptions.connected)
                    {
                        youtubeCaptions.SetUrl(Program.settings.YoutubeURL);
                        statusBarServerState.Visible = true;
                        SetServerStatusLabel(GlobalStrings.Youtube_ConnectedToYoutube, false);

                        //setup timer
                        youtubeCaptions.sendTextTimer.Tick -= youtubeSendTextTimer_Tick;
                        youtubeCaptions.sendTextTimer.Tick += youtubeSendTextTimer_Tick;
                        youtubeCaptions.sendTextTimer.Enabled = true;
                    }
                    else
                    {
                        SetServerStatusLabel("", false);
                        youtubeCaptions.sendTextTimer.Enabled = false;
                    }
                }//ok
            }//using
        }

        void OpenTelrafenOnlineDlg()
        {
            using (var form = new TelrafenOnlineForm(telrafenOnline))
            {
                // The autosave timer's state is saved, and autosave is paused while the dialog
                // runs, then restored to the saved state at the end.
                bool oldAutosave = autoTimer.Enabled;
                //disable autosave while connected to prevent opened doc to be overrited
                if (autoTimer.Enabled) autoTimer.Enabled = false;                
                // The current document comes from the parser, or null when there is no parser. The
                // log window is created and shown only once and is reused afterwards.
                telrafenOnline.currentDoc = parser?.GetCurDoc();
                if (telrafenOnlineLogForm == null)
                {
                    telrafenOnlineLogForm = new TelrafenOnlineLog();
                    telrafenOnlineLogForm.Show();
                }
                form.ShowDialog();
                // The toolbar button mirrors the connection state. The status label shows the room
                // and channel names only when connected.
                tsbTelrafenOnline.Checked = telrafenOnline.connected;
                if (telrafenOnline.connected)
                {
                    statusBarServerState.Visible = true;
                    SetServerStatusLabel(GlobalStrings.TelrafenOnline_Connected+": "+ telrafenOnline.currentRoomName + " - "+ telrafenOnline.currentChannelName, false);

                    //setup timer
                    telrafenOnline.sendTextTimer.Tick -= telrafenOnlineSendTextTimer_Tick;
                    // Remove-then-add keeps exactly one tick subscription across repeated
                    // connects.
                    telrafenOnline.sendTextTimer.Tick += telrafenOnlineSendTextTimer_Tick;
                    telrafenOnline.sendTextTimer.Enabled = true;
                }
                else
                {
                    SetServerStatusLabel("", false);
                }
                autoTimer.Enabled = oldAutosave;
            }//using
        }

        #endregion

        #region Toolbar
        //=================================================
        // Open TelrafenOnline Server
        //=================================================        
        private void telrafenOnlineServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the online server dialog from the menu.
            OpenTelrafenOnlineDlg();
        }

        //====================================================
        // Open Zoom Server
        //====================================================
        private void zoomServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Zoom dialog from the menu.
            OpenZoomDlg();
        }
        #endregion

        #region Send Text Timers

        //================================================
        // TimerElapsed
        //================================================
        private void zoomSendTextTimer_Tick(object sender, EventArgs e)
        {
            // Nothing happens without a connection or while a request is still running, so sends
            // never overlap and the counter pauses. Each tick counts up. Once the counter exceeds
            // `ZoomSeconds`, `forceSend` is passed. For example, with `ZoomSeconds` 5, ticks 1 to
            // 5 are unforced and tick 6 is forced.
            if (zoomCaptions != null && zoomCaptions.connected && !zoomCaptions.requestInProgress)
            {
                zoomCaptions.timerCounter++;

                bool forceSend = false;
                if (zoomCaptions.timerCounter > Program.settings.ZoomSeconds)
                    forceSend = true;

                if (zoomCaptions.GetTextForZoom(this, forceSend))
                {
                    zoomCaptions.RunAsync(SRVFNC.sendText);
                    // The counter resets after a send starts and also after any forced tick, even
                    // when nothing was sent.
                    zoomCaptions.timerCounter = 0;
                }

                if (forceSend)
                    zoomCaptions.timerCounter = 0;

            }//if connected
        }//zoomSendTextTimer_Tick

        private void youtubeSendTextTimer_Tick(object sender, EventArgs e)
        {
            // Same counting and forced-send rule as the Zoom tick, using `YoutubeSeconds`.
            if (youtubeCaptions != null && youtubeCaptions.connected && !youtubeCaptions.requestInProgress)
            {
                youtubeCaptions.timerCounter++;

                bool forceSend = false;
                if (youtubeCaptions.timerCounter > Program.settings.YoutubeSeconds)
                    forceSend = true;

                if (youtubeCaptions.GetTextForYoutube(this, forceSend))
                {
                    youtubeCaptions.RunAsync(SRVFNC.sendText);
                    youtubeCaptions.timerCounter = 0;
                }

                if (forceSend)
                    youtubeCaptions.timerCounter = 0;

            }//if connected

        }//youtubeSendTextTimer_Tick

        private void telrafenOnlineSendTextTimer_Tick(object sender, EventArgs e)
        {
            // Runs only with a parser, a connection, a pending update and no outgoing or incoming
            // request in progress. It asks for changes numbered one past the last sent version, so
            // version 7 requests 8.
            if (parser != null && telrafenOnline != null && telrafenOnline.connected && telrafenOnline.updateAvailable && !telrafenOnline.requestInProgress && !telrafenOnline.backRequestInProgress)
            {
                bool refresh = false;
                DocChangeInfo docChange = parser.GetDataForTelrafenOnline(telrafenOnline.textSend.version + 1, ref refresh);
                // A null result leaves `updateAvailable` set, so the next tick tries again.
                if (docChange != null)
                {
                    Console.WriteLine("***** crt ****");
                    // When the parser reports `refresh`, `updateAvailable` is cleared, so no
                    // further sends happen until it is set again. The change is stored as the last
                    // sent text and logged as JSON before the request starts. This relies on the
                    // log form created by `OpenTelrafenOnlineDlg`.
                    telrafenOnline.updateAvailable = !refresh;
                    telrafenOnline.textSend = docChange;
                    telrafenOnlineLogForm.Add(Newtonsoft.Json.JsonConvert.SerializeObject(docChange) + Environment.NewLine);
                    telrafenOnline.RunAsync(SRVFNC.sendText);
                }                
            }//if connected
        }

        #endregion

        #region Delegates
        private void OnChromeClosed(object sender, EventArgs e)
        {
            // These callbacks can arrive off the UI thread, so `Invoke` runs the label update on
            // the form's thread.
            this.Invoke(new MethodInvoker(delegate () {
                SetServerStatusLabel(GlobalStrings.TelrafenOnline_ChromeClosed, true);
            }));
        }

        //===========================================
        // OnZoomError
        //===========================================
        private void OnZoomError(object sender, ZoomErrorArgs e)
        {
            // Every branch marks Zoom as disconnected. Bad request and unauthorized get specific
            // texts, and other codes append the status code. With no response the null-conditional
            // yields null, which concatenates as empty, so the message is just the prefix and a
            // space.
            string msg = String.Empty;

            switch (e.response?.StatusCode)
            {
                case HttpStatusCode.BadRequest:
                    zoomCaptions.connected = false;
                    msg = GlobalStrings.Zoom_Error + " " + GlobalStrings.Zoom_MeetingNotStarted;
                    break;

                case HttpStatusCode.Unauthorized:
                    zoomCaptions.connected = false;
                    msg = GlobalStrings.Zoom_Error + " " + GlobalStrings.Zoom_Unauthorized;
                    break;

                default:
                    zoomCaptions.connected = false;
                    msg = GlobalStrings.Zoom_Error + " " + e.response?.StatusCode.ToString();
                    break;

            }//switch

            // The `msg` check always passes because every branch sets a prefix. The red label is
            // set on the UI thread, and the next tick stops sending because `connected` is false.
            if (zoomCaptions.connected == false && msg != String.Empty)
            {
                this.Invoke(new MethodInvoker(delegate () {
                    SetServerStatusLabel(msg, true);
                }));
            }
        }//OnZoomError

        //===========================================
        // OnYoutubeError
        //===========================================
        private void OnYoutubeError(object sender, YoutubeErrorArgs e)
        {
            string msg = String.Empty;

            // Every status code takes the default branch. `e.response` is dereferenced without a
            // null check.
            switch (e.response.StatusCode)
            {
                default:
                    youtubeCaptions.connected = false;
                    msg = GlobalStrings.Exception_Error + " " + e.response.StatusCode.ToString();
                    break;

            }//switch

            if (youtubeCaptions.connected == false && msg != String.Empty)
            {
                this.Invoke(new MethodInvoker(delegate () {
                    SetServerStatusLabel(msg, true);
                }));
            }
        }//OnYoutubeError

        private void OnTextFromServer(object sender, TextFromEventArgs e)
        {
            // The body runs on the UI thread and only for a non-empty server document. On Yes, the
            // local change ID is saved in `skipChange` before loading, and the editor is replaced
            // with the server text split on '\n'.
            this.Invoke(new MethodInvoker(delegate () {
                if (e.Document != null && e.Document.Length > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show(GlobalStrings.TelrafenOnline_LoadPreviousDoc, "Telrafen Online", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        telrafenOnline.skipChange = parser?.GetCurrentChangeID() ?? 0;
                        wpfrtb.SetPlainText(e.Document.Split('\n'));
                        // `lastText` is refreshed under `_syncLock`, so other readers of it see a
                        // complete update.
                        lock (_syncLock) lastText = wpfrtb.GetTextInfo(false);

                        //calculate shift since begining of script to this point
                        telrafenOnline.IDShift = e.LastChange - (parser?.GetCurrentChangeID() ?? 0);
                        telrafenOnlineLogForm.Add("Shift: "+ telrafenOnline.IDShift.ToString() + Environment.NewLine);
                    }
                    else
                    {
                        //User selected NO - reset server text
                        telrafenOnline.resetDocOnServer = true;
                        //calculate shift since begining of script to this point
                        telrafenOnline.IDShift = e.LastChange - (parser?.GetCurrentChangeID() ?? 0);
                    }
                }//if                
            }));
        }

        
        private void OnTelrafenOnlineDisconnect(object sender, DisconnectEventArgs e)
        {
            // `Type` true means the server ended the session, which shows a red not-connected
            // label. Otherwise the label is cleared and the button is synced to the connection
            // state.
            bool serverSide = e.Type;
            this.Invoke(new MethodInvoker(delegate () {
                if (!serverSide)
                {
                    tsbTelrafenOnline.Checked = telrafenOnline.connected;
                    SetServerStatusLabel("", false);
                }
                else
                {
                    SetServerStatusLabel(GlobalStrings.TelrafenOnline_NotConnected, true);
                }
            }));
        }

        #endregion

        //=================================================
        /// <summary>
        /// Disconnect from Online server
        /// </summary>
        //=================================================
        private void DisconnectTelrafenOnline(bool exit = false)
        {
            // On exit, the disconnect is awaited synchronously through `Task.Run`, so it finishes
            // before returning. Its continuations do not need the UI thread that is blocked in
            // `Wait`. Otherwise the disconnect is started without waiting. Chrome watching is
            // turned off in both cases.
            if (exit)
            {
                Task.Run(() => telrafenOnline.RunAsyncDisconnect()).Wait();
            }
            else
                telrafenOnline.RunAsync(SRVFNC.disconnect);
            telrafenOnline.WatchChrome(false);
        }

        private void tsbTelrafenOnline_Click(object sender, EventArgs e)
        {
            // A checked button means connected, so a click disconnects. An unchecked button opens
            // the dialog and then mirrors the resulting connection state.
            if (tsbTelrafenOnline.Checked)
            {
                DisconnectTelrafenOnline();
                tsbTelrafenOnline.Checked = false;
            }
            else
            {
                OpenTelrafenOnlineDlg();
                tsbTelrafenOnline.Checked = telrafenOnline.connected;
            }
        }

        //======================================================================
        //
        // SetServerStatusLabel
        //
        //====================================================================== 
        private void SetServerStatusLabel(string text, bool error)
        {
            // Errors turn the label red and restart the blink from count 0. Other text uses the
            // normal window text color.
            if (error == true)
            {
                statusBarServerState.ForeColor = Color.Red;
                blinkCount = 0;
                blinkTimer.Start();
            }
            else
                statusBarServerState.ForeColor = SystemColors.WindowText;

            statusBarServerState.Text = text;
        }

        private void InitWpfRtb()
        {
            // The editor is the `WpfRTBEditor` hosted in `elementHost1`. The shortcut handler is
            // removed before it is added, so it never fires twice.
            wpfrtb = elementHost1.Child as WpfEditor.WpfRTBEditor;
            wpfrtb.OnShortCut -= ShortcutPressed;
            wpfrtb.OnShortCut += ShortcutPressed;

            // WPF focus, text and selection events are routed to the form's handlers, which drive
            // the focus frame and toolbar sync.
            wpfrtb.rtb.GotFocus += rtbDoc_Enter;
            wpfrtb.rtb.LostFocus += rtbDoc_Leave;
            wpfrtb.rtb.TextChanged += rtbDoc_TextChanged;
            wpfrtb.rtb.SelectionChanged += rtbDoc_SelectionChanged;
            // WPF key-up events are converted to WinForms `KeyEventArgs` through the virtual-key
            // code, so `rtbDoc_KeyUp` can compare against `Keys.Return`.
            wpfrtb.rtb.KeyUp += (s, e) => rtbDoc_KeyUp(s, new KeyEventArgs((Keys)System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key)));
        }

        private void tsFindTextBox_Click(object sender, EventArgs e)
        {
        }
    }
}
