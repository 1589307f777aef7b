/*
 * Handles the main editor window's events: menu and toolbar clicks, key and text events from the
 * editor, printing, loading and closing, and three timers. Most menu handlers read a small value
 * from the clicked item's Tag through the senderTag parsers and pass it to a setter on the editor
 * (wpfrtb), the presentation screen or Program.settings, then refresh the script player's UI. A
 * text change runs autocorrect, then takes a snapshot of the text under _syncLock for the video
 * stream, and then refreshes the presentation. New, Open, Exit and closing the form go through
 * dlgUnsavedDocument first, and each acts only on Yes or No. checkPrint carries state from one
 * printed page to the next, and autoTypedText is shared between the auto-type timer and its
 * toggle.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Resources;
using System.Windows.Forms;
using Newtonsoft.Json;
using BelraFen.Properties;
using Microsoft.Win32;

namespace BelraFen
{
	public partial class DocumentForm : Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate
	{
		/// <summary>
		/// Switches the script player too, then picks the toolbar icons. The i_ set is used only
		/// when the system window colour is exactly black (R, G and B all 0); any other window
		/// colour, dark grey included, gets the regular set.
		/// </summary>
		private void HighContrastColors()
		{
			scriptedPlayerForm.HighContrastColors();
			if (SystemColors.Window.R == 0 && SystemColors.Window.G == 0 && SystemColors.Window.B == 0)
			{
				tbrNew.Image = Resources.i_new_32;
				tbrOpen.Image = Resources.i_open_32;
				tbrSave.Image = Resources.i_save_32;
				tbrFind.Image = Resources.i_find_32;
				tbrAbbreviations.Image = Resources.i_abbreviation_32;
				tbrScript.Image = Resources.i_timeline_32;
				tbrMessages.Image = Resources.i_message_32;
				tbrIncreaseFontSize.Image = Resources.i_font_size_increase_32;
				tbrDecreaseFontSize.Image = Resources.i_font_size_decrease_32;
				tbrFont.Image = Resources.i_font_32;
				tbrFontColor.Image = Resources.i_font_color_32;
				tbrBackgroundColor.Image = Resources.i_background_32;
				tbrBold.Image = Resources.i_bold_32;
				tbrItalic.Image = Resources.i_italic_32;
				tbrLineSpacing.Image = Resources.i_line_spacing_32;
				tbrAutoAbbreviations.Image = Resources.i_abbreviation_32;
				tsbVideo.Image = Resources.i_captioning02_32;
				tbrSecondaryScreen.Image = Resources.i_screen_32;
				tbrAutoCapitalizeFirst.Image = Resources.i_capitalize_first_letter32;
				tbrAutoCapsLock.Image = Resources.i_CapsLock_32;
				tbrAutoTwoInitialCapitals.Image = Resources.i_Correct_TWo_INitial_capitals32;
				tsbSharing.Image = Resources.i_broadcast_32;
				tsbShortcuts.Image = Resources.i_shortcuts_32;
				tsbInlineBold.Image = Resources.i_bold_32;
				tsbInlineUnderline.Image = Resources.i_underline_32;
				tsbInlineItalic.Image = Resources.i_italic_32;
				tsbInlineSmallCaps.Image = Resources.i_kapitálky_32;
				tsbInlineSubscript.Image = Resources.i_subscript_32;
				tsbInlineSuperscript.Image = Resources.i_superscript_32;
			}
			else
			{
				tbrNew.Image = Resources.new32;
				tbrOpen.Image = Resources.open32;
				tbrSave.Image = Resources.save32;
				tbrFind.Image = Resources.find32;
				tbrAbbreviations.Image = Resources.abbreviations_02_32;
				tbrScript.Image = Resources.timeline_pane32;
				tbrMessages.Image = Resources.message_pane32;
				tbrIncreaseFontSize.Image = Resources.font_size_increase32;
				tbrDecreaseFontSize.Image = Resources.font_size_decrease32;
				tbrFont.Image = Resources.font32;
				tbrFontColor.Image = Resources.font_color02_32;
				tbrBackgroundColor.Image = Resources.Background_color32;
				tbrBold.Image = Resources.bold32;
				tbrItalic.Image = Resources.italic32;
				tbrLineSpacing.Image = Resources.line_spacing02_32;
				tbrAutoAbbreviations.Image = Resources.abbreviations_02_32;
				tsbVideo.Image = Resources.captioning02_32;
				tbrSecondaryScreen.Image = Resources.screen02_32;
				tbrAutoCapitalizeFirst.Image = Resources.capitalize_first_letter32;
				tbrAutoCapsLock.Image = Resources.cAPS_LOCK32;
				tbrAutoTwoInitialCapitals.Image = Resources.Correct_TWo_INitial_capitals32;
				tsbSharing.Image = Resources.broadcast32;
				tsbShortcuts.Image = Resources.shortcuts32;
				tsbInlineBold.Image = Resources.bold32;
				tsbInlineUnderline.Image = Resources.underline02_32;
				tsbInlineItalic.Image = Resources.italic32;
				tsbInlineSmallCaps.Image = Resources.kapitálky32;
				tsbInlineSubscript.Image = Resources.subscript32;
				tsbInlineSuperscript.Image = Resources.superscript32;
			}
		}

		/// <summary>
		/// FormClosed is raised only after closing can no longer be cancelled, so autosaved copies
		/// are removed only once the form is really going away.
		/// </summary>
		private void DocumentForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			RemoveAutoSavedFiles();
		}

		/// <summary>
		/// Asks about an edited script before the document. Yes saves the script. Cancel stops the
		/// close at once, so the document prompt never appears. No, or any other result, falls
		/// through to the document prompt.
		/// </summary>
		private void DocumentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (scriptedPlayerForm != null && !scriptedPlayerForm.IsDisposed && scriptedPlayerForm.edited)
			{
				DialogResult dialogResult = MessageBox.Show(GlobalStrings.Dialog_UnsavedDocument_SaveBeforeExiting, GlobalStrings.Dialog_UnsavedScript_Title, MessageBoxButtons.YesNoCancel);
				switch (dialogResult)
				{
					case DialogResult.Yes:
						scriptedPlayerForm.Save();
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						return;
				}
			}

			// Cancel or Abort keeps the form open. Yes and No store settings and stop sharing. Any
			// other result changes nothing here.
			switch (dlgUnsavedDocument(GlobalStrings.Dialog_UnsavedDocument_SaveBeforeExiting))
			{
				case DialogResult.Cancel:
				case DialogResult.Abort:
					e.Cancel = true;
					break;

				case DialogResult.Yes:
				case DialogResult.No:
					SaveSettings();
					SharingStop();
					break;
			}

			// The online session is disconnected only when neither prompt cancelled the close.
			if (!e.Cancel && telrafenOnline.connected)
			{
				DisconnectTelrafenOnline(true);
			}
		}

		private void DocumentForm_Load(object sender, EventArgs e)
		{
			// Settings are loaded first so the later steps see them. The licence dialog is modal,
			// so autosaved files are loaded only after it is closed.
			LoadSettings();

			// FixedPanel keeps the messages pane (Panel1) and the shortcuts pane (Panel2) at their
			// size when the window resizes, so only the other panel of each splitter grows or
			// shrinks.
			messagesSplitContainer.FixedPanel = FixedPanel.Panel1;
			shortcutsSplitContainer.FixedPanel = FixedPanel.Panel2;

			if (!LicenceChecker.isLicenceValid())
			{
				UnregisteredVersionForm unregisteredVersionForm = new UnregisteredVersionForm(this);
				unregisteredVersionForm.ShowDialog();
			}

			// The separator is shown only together with a visible format profiles menu item.
			if (mnuFormatProfiles.Visible == true)
			{
				toolStripSeparator14.Visible = true;
			}

			LoadAutoSavedFiles();
		}

		/// <summary>
		/// The setter stores the full path and refreshes the window title. An empty string stands
		/// for an unnamed document.
		/// </summary>
		public string currentFile
		{
			get
			{
				return _currentFile;
			}

			set
			{
				_currentFile = value;
				value = Path.GetFileName(value);
				updateApplicationtitle();
			}
		}

        /// <summary>
        /// The status bar shows the web server's client count (0 when there is no server) while
        /// sharing runs, and the off text otherwise. The title uses the file or the unnamed text,
        /// plus an unregistered marker only when the licence is not valid. currentFile is read
        /// through Length, so it must be non-null here.
        /// </summary>
        public void updateApplicationtitle()
        {
            String str = string.Format(GlobalStrings.StatusBar_ShareInfo_ON, webserver != null ? webserver.NumberOfClients() : 0);
            statusBarShareInfo.Text = isRunning ? str : GlobalStrings.StatusBar_ShareInfo_OFF;
			
			this.Text = string.Format(GlobalStrings.CurrentFile_Title,
				currentFile.Length > 0 ? currentFile : GlobalStrings.CurrentFile_Unnamed, 
				LicenceChecker.isLicenceValid() ? "" : GlobalStrings.Licence_Unregistered);
        }
		
		private void DocumentForm_ResizeBegin(object sender, EventArgs e)
		{
			// Paired with ResumeLayout in ResizeEnd, so child layout runs once after a drag
			// instead of at every step.
			SuspendLayout();
		}

		private void DocumentForm_ResizeEnd(object sender, EventArgs e)
		{
			ResumeLayout();
		}

		private void mnuNew_Click(object sender, EventArgs e)
		{
			// Cancel, or any result other than Yes or No, leaves the current document in place.
			DialogResult dialogResult = dlgUnsavedDocument(GlobalStrings.Dialog_UnsavedDocument_SaveBeforeCreatingNew);
			if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.No)
			{
				NewDocument();
			}
		}

		private void NewDocument()
		{
			
			// While sharing runs, sharing is restarted and the change ID reached so far, minus
			// one, is added to telrafenOnline.IDShift. For example, change ID 40 with IDShift 0
			// gives IDShift 39. The ID is read before the restart.
			if (isRunning)
			{
			int lastChangeID = parser.GetCurrentChangeID();

			SharingStop();

			SharingStart();
			

				telrafenOnline.IDShift += lastChangeID - 1;
			}
			
			Console.WriteLine("Clear");
			wpfrtb.Clear();
			// The cleared document starts unmodified and in the default format. Setting
			// currentFile to "" also sets the title to unnamed.
			wpfrtb.modified = false;
			setRtbDefaultFormat();
			currentFile = "";

			GetStylesUI();
		}

		private void mnuOpen_Click(object sender, EventArgs e)
		{
			// A new file is opened only on Yes or No from the unsaved-document prompt.
			DialogResult dialogResult = dlgUnsavedDocument(GlobalStrings.Dialog_UnsavedDocument_SaveBeforeOpenAnother);
			if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.No)
			{
				openFile();
			}
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			doSave();
		}

		private void mnuSaveAs_Click(object sender, EventArgs e)
		{
			doSaveAs();
		}

		private void mnuPageSetup_Click(object sender, EventArgs e)
		{
			try
			{
				// Page setup, preview and print all use PrintDocument1, so settings chosen here
				// apply to the preview and the printout. Any exception is shown as a message.
				PageSetupDialog1.Document = PrintDocument1;
				PageSetupDialog1.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuPreview_Click(object sender, EventArgs e)
		{
			try
			{
				PrintPreviewDialog1.Document = PrintDocument1;
				PrintPreviewDialog1.ShowDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuPrint_Click(object sender, EventArgs e)
		{
			try
			{
				PrintDialog1.Document = PrintDocument1;

				// The document prints only when the dialog returns OK.
				if (PrintDialog1.ShowDialog() == DialogResult.OK)
				{
					PrintDocument1.Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		/// <summary>
		/// Prints the editor's text in the editor's font, one page per call; checkPrint is the
		/// offset where the next page starts and goes back to 0 after the last page.
		/// </summary>
		private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
		{
			string text = wpfrtb.GetText();
			using (Font font = new Font(wpfrtb.GetFontFamily(), wpfrtb.GetFontSize(), mnuBold.Checked ? FontStyle.Bold : FontStyle.Regular))
			{
				int chars, lines;
				// MeasureString reports how many characters of the rest of the text fit in the
				// margin box. For example, with 5000 characters of which 1800 fit, page one draws
				// offsets 0 to 1799, checkPrint becomes 1800, and the next call starts there.
				e.Graphics.MeasureString(text.Substring(checkPrint), font, e.MarginBounds.Size, StringFormat.GenericDefault, out chars, out lines);
				e.Graphics.DrawString(text.Substring(checkPrint, chars), font, Brushes.Black, e.MarginBounds, StringFormat.GenericDefault);
				checkPrint += chars;
			}
			e.HasMorePages = checkPrint < text.Length;
			if (!e.HasMorePages)
			{
				// The reset lets the next preview or print start again from the first character.
				checkPrint = 0;
			}
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			DialogResult dialogResult = dlgUnsavedDocument(GlobalStrings.Dialog_UnsavedDocument_SaveBeforeExiting);
			if (dialogResult == DialogResult.Yes || dialogResult == DialogResult.No)
			{
				// Close raises FormClosing, which runs dlgUnsavedDocument again. The user has
				// already answered here, so the flag is cleared first.
				wpfrtb.modified = false;
				Close();
			}
		}

		private void mnuUndo_Click(object sender, EventArgs e)
		{
			// Undo and Redo failures are shown as the exception's message instead of being thrown.
			try
			{
				wpfrtb.Undo();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuRedo_Click(object sender, EventArgs e)
		{
			try
			{
				wpfrtb.Redo();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuCopy_Click(object sender, EventArgs e)
		{
			// Copy and Cut go straight to the inner rich text box, with no error handling.
			wpfrtb.rtb.Copy();
		}

		private void mnuCut_Click(object sender, EventArgs e)
		{
			wpfrtb.rtb.Cut();
		}

		private void mnuPaste_Click(object sender, EventArgs e)
		{
			// Any paste failure shows a fixed message instead of the exception text.
			try
			{
				wpfrtb.Paste();
			}
			catch
			{
				MessageBox.Show(
					GlobalStrings.Exception_UnablePaste,
					GlobalStrings.Clipboard_Paste,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void mnuSelectAll_Click(object sender, EventArgs e)
		{
			try
			{
				wpfrtb.SelectAll();
			}
			catch (Exception)
			{
				MessageBox.Show(
					GlobalStrings.Exception_UnableSelectAll,
					GlobalStrings.Clipboard_Select,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void mnuFind_Click(object sender, EventArgs e)
		{
			// The find form is created once and reused. Replace opens the same form.
			if (findReplaceForm == null)
			{
				findReplaceForm = new FindReplaceForm(this);
			}

			findReplaceForm.Show();
			findReplaceForm.Focus();
		}

		private void mnuFindNext_Click(object sender, EventArgs e)
		{
			// Does nothing until the find form exists, then runs its Find Next button handler.
			if (findReplaceForm != null)
			{
				findReplaceForm.btnFindNext_Click(sender, e);
			}
		}
		
		private void mnuReplace_Click(object sender, EventArgs e)
		{
			mnuFind_Click(sender, e);
		}

		private void mnuAbbreviations_Click(object sender, EventArgs e)
		{
			// Each pane toggle passes the opposite of the menu item's current Checked state.
			showAbbreviations(!mnuAbbreviations.Checked);
		}

		private void mnuMessages_Click(object sender, EventArgs e)
		{
			showMessages(!mnuMessages.Checked);
		}

		private void scriptedTypingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showScriptedTyping(!mnuScriptedTyping.Checked);
		}

		private void mnuFontStyle_Click(object sender, EventArgs e)
		{
			// Bold for the whole document is set to the opposite of mnuBold, and the same value is
			// passed to the UI update.
			wpfrtb.SetBoldDoc(!mnuBold.Checked);

			updateUIFontStyle(!mnuBold.Checked);
			UpdateScriptPlayerUI();
		}

		private void mnuModifyFontSize_Click(object sender, EventArgs e)
		{
			// The Tag holds the step, for example "2" or "-2". FontSize 24 with Tag "2" asks for
			// 26, and settings store the value SetFontSize returns, not the requested sum.
			Program.settings.FontSize = wpfrtb.SetFontSize(Program.settings.FontSize + senderTagIntParser(sender, 0));
			UpdateScriptPlayerUI();
		}

		private void mnuSelectFont_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog starts from the document's font family, the current size, and the
				// bold setting from settings. On OK, only family and size come from the dialog,
				// and bold is kept from settings.
				FontStyle fontStyle = FontStyle.Regular;
				if (Program.settings.FontBold)
				{
					fontStyle = FontStyle.Bold;
				}

				FontDialog1.Font = new Font(wpfrtb.rtb.Document.FontFamily.ToString(), wpfrtb.currentFontSize, fontStyle);
				FontDialog1.ShowApply = true;
				if (FontDialog1.ShowDialog() == DialogResult.OK)
				{
					wpfrtb.SetFontDoc(FontDialog1.Font.FontFamily.Name, FontDialog1.Font.SizeInPoints, Program.settings.FontBold, false);
					// Selects the toolbar font combo entry whose text equals the chosen font name.
					// With several matches, the last one ends up selected.
					for (int i = 0; i < tscbFont.Items.Count; i++)
					{
						if (tscbFont.Items[i].ToString() == FontDialog1.Font.Name)
						{
							tscbFont.SelectedIndex = i;
						}
					}

					updateUIFontStyle(FontDialog1.Font.Bold);
					UpdateScriptPlayerUI();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuFontColor_Click(object sender, EventArgs e)
		{
			try
			{
				Components.ColorDialogWithTitle colorDialogWithTitle = new Components.ColorDialogWithTitle();
				colorDialogWithTitle.Color = wpfrtb.GetForeColor();
				colorDialogWithTitle.Title = GlobalStrings.Dialog_TextColor_Title;
				if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
				{
					// The colour is applied to the editor and stored as the default in settings.
					// The background handler below does the same for the back colour.
					setRtbForeColor(colorDialogWithTitle.Color);
					Program.settings.FontColor = colorDialogWithTitle.Color;
					UpdateScriptPlayerUI();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuBackgroundColor_Click(object sender, EventArgs e)
		{
			try
			{
				Components.ColorDialogWithTitle colorDialogWithTitle = new Components.ColorDialogWithTitle();
				colorDialogWithTitle.Color = wpfrtb.GetBackColor();
				colorDialogWithTitle.Title = GlobalStrings.Dialog_BackgroundColor_Title;
				if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
				{
					setRtbBackColor(colorDialogWithTitle.Color);
					Program.settings.BackgroundColor = colorDialogWithTitle.Color;
					UpdateScriptPlayerUI();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuAlignment_Click(object sender, EventArgs e)
		{
			// The Tag integer is cast to HorizontalAlignment. A missing or unparsable Tag gives 0,
			// which is Left.
			setRtbAlignment((HorizontalAlignment)senderTagIntParser(sender, 0));
		}

		private void tbrLineSpacing_DropDownOpening(object sender, EventArgs e)
		{
			// Both line-spacing drop-downs refresh their check marks before they open.
			updateUILinespacing();
		}

		private void mnuLineSpacing_DropDownOpening(object sender, EventArgs e)
		{
			updateUILinespacing();
		}

		private void mnuLineSpacing_Click(object sender, EventArgs e)
		{
			// Tag values such as "1,5" or "1.5" both become 1.5 through senderTagFloatParser.
			setRtbLineSpacing(senderTagFloatParser(sender, 0));
		}

		private void mnuMargins_Click(object sender, EventArgs e)
		{
			// The margins are applied after the dialog closes, whatever result it returns.
			marginsRtbDocForm.ShowDialog();
			wpfrtb.SetInnerMargins(marginsRtbDocForm.left, marginsRtbDocForm.top, marginsRtbDocForm.right, marginsRtbDocForm.bottom);
		}

		private void mnuSetCurrentAsDefault_Click(object sender, EventArgs e)
		{
			SaveSettings();
		}

		private void mnuFormatProfiles_Click(object sender, EventArgs e)
		{
			formatProfilesForm.ShowDialog();
		}

		private void mnuNextPanel_Click(object sender, EventArgs e)
		{
			nextPanelFocus();
		}

		private void mnuPreviousPanel_Click(object sender, EventArgs e)
		{
			previousPanelFocus();
		}

		private void mnuAutoCorect_Click(object sender, EventArgs e)
		{
			// The Tag chooses the eAutoCorrect option, and its new state is the opposite of the
			// sender's Checked.
			setRtbAutoCorrect((eAutoCorrect)senderTagIntParser(sender, 0), !senderChecked(sender));
		}

		private void mnuSharingEnabled_Click(object sender, EventArgs e)
		{
			SharingToggle();
		}

		private void mnuSecondaryScreenEnabled_Click(object sender, EventArgs e)
		{
			setPresentationScreenEnabled(!mnuSecondaryScreenEnabled.Checked);
		}

		private void mnuFullscreen_Click(object sender, EventArgs e)
		{
			presentationScreen.toggleFullscreen();
		}

		private void mnuOutputFontStyle_Click(object sender, EventArgs e)
		{
			setPresScrFontStyle();
		}

		private void mnuOutputModifyFontSize_Click(object sender, EventArgs e)
		{
			presentationScreen.modifyFontsize(senderTagIntParser(sender, 0));
		}

		private void mnuPresScrFont_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog starts from the presentation font, or with no font when none is set.
				if (presentationScreen.font != null)
				{
					FontDialog1.Font = presentationScreen.font;
				}
				else
				{
					FontDialog1.Font = null;
				}

				FontDialog1.ShowApply = true;
				if (FontDialog1.ShowDialog() == DialogResult.OK)
				{
					presentationScreen.setFont(FontDialog1.Font);

					updateUIOutputFontStyle();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message.ToString(), GlobalStrings.Exception_Error);
			}
		}

		private void mnuPresScrTextColor_Click(object sender, EventArgs e)
		{
			// Exceptions here are ignored silently, unlike the editor colour handlers, which show
			// them.
			try
			{
				Components.ColorDialogWithTitle colorDialogWithTitle = new Components.ColorDialogWithTitle();
				colorDialogWithTitle.Color = presentationScreen.textColor;
				colorDialogWithTitle.Title = GlobalStrings.Dialog_TextColor_Title;
				if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
				{
					presentationScreen.setTextColor(colorDialogWithTitle.Color);
				}
			}
			catch
			{
			}
		}

		private void mnuPresScrBackgroundColor_Click(object sender, EventArgs e)
		{
			try
			{
				Components.ColorDialogWithTitle colorDialogWithTitle = new Components.ColorDialogWithTitle();
				colorDialogWithTitle.Color = presentationScreen.backgroundColor;
				colorDialogWithTitle.Title = GlobalStrings.Dialog_BackgroundColor_Title;
				if (colorDialogWithTitle.ShowDialog() == DialogResult.OK)
				{
					presentationScreen.setBackgroundColor(colorDialogWithTitle.Color);
				}
			}
			catch
			{
			}
		}

		private void mnuOutputAlignment_Click(object sender, EventArgs e)
		{
			setPresScrAlignment((HorizontalAlignment)senderTagIntParser(sender, 0));
		}

		private void mnuPresScrLineSpacing_Click(object sender, EventArgs e)
		{
			setPresScrLineSpacing(senderTagFloatParser(sender, 0));
		}

		private void mnuOutputMargins_Click(object sender, EventArgs e)
		{
			marginsRtbOutputForm.ShowDialog();
			// The whole margins form is passed, and the presentation screen reads its values.
			presentationScreen.setMargins(marginsRtbOutputForm);
		}

		private void mnuLanguage_Click(object sender, EventArgs e)
		{
			// The Tag holds the language code. A sender that is not a ToolStripItem falls back to
			// DEFAULT_LANGUAGE.
			setApplicationLanguage(senderTagStringParser(sender, DEFAULT_LANGUAGE), true);
		}

		private void testingAutoTypeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Starting clears the editor, keyPressed and the typed progress, so the timer types
			// autoText from its beginning.
			if (autoTimer.Enabled == true)
			{
				autoTimer.Enabled = false;
			}
			else
			{
				wpfrtb.keyPressed = false;
				wpfrtb.Clear();
				autoTypedText = "";
				autoTimer.Enabled = true;
			}
		}

		private void mnuRegistration_Click(object sender, EventArgs e)
		{
			regForm.ShowDialog();
		}

		private void mnuCheckUpdates_Click(object sender, EventArgs e)
		{
			Program.updater.checkForUpdates(true);
		}

		private void mnuShowShortcutsHelp_Click(object sender, EventArgs e)
		{
			shortcutsWindow.Show();
			shortcutsWindow.Focus();
		}

		private void mnuAbout_Click(object sender, EventArgs e)
		{
			aboutBox.ShowDialog();
		}

        private void rtbDoc_KeyDown(object sender, KeyEventArgs e)
        {
			if (e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.C:
						mnuCopy.PerformClick();
						return;
					case Keys.V:
						((RichTextBox)sender).Paste(DataFormats.GetFormat(DataFormats.Text));
						e.Handled = true;
						return;
					case Keys.I:
						break;
					default:
						return;
				}
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		private void rtbDoc_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Any letter, digit, symbol, whitespace, punctuation or Escape key stops a running
			// auto-type through its menu item.
			if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsSymbol(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar) || Char.IsPunctuation(e.KeyChar) || e.KeyChar == (char)Keys.Escape)
			{
				if (autoTimer.Enabled == true)
				{
					mnuTestingAutoType.PerformClick();
				}
			}
		}

		private void rtbDoc_SelectionChanged(object sender, EventArgs e)
		{
			// A caret or selection move refreshes the toolbar state and the style controls.
			updateUI();
			GetStylesUI();
		}

		private void rtbDoc_TextChanged(object sender, EventArgs e)
		{
			// Changes made while a file loads are ignored completely, including the presentation
			// refresh.
			if (wpfrtb == null || wpfrtb.loading == true)
			{
				return;
			}

			// Only plain edits get here: not undo or redo, not autocorrect's own change, and
			// formatChange 0. Autocorrect is skipped while subtitles are being inserted or
			// auto-typing runs, and small-caps mode replaces it.
			if (wpfrtb.undoRedoTriggered == false && wpfrtb.autocorrectChange == false && wpfrtb.formatChange == 0)
			{
				if (scriptedPlayerForm.insertingSubs != true && autoTimer.Enabled == false)
				{
					if (tsbInlineSmallCaps.Checked == true)
					{
						wpfrtb.NewSmallCaps();
					}
					else
					{
						bool capsLockOff;
						wpfrtb.Autocorrect(
							mnuAutoTwoInitialLetters.Checked, 
							mnuAutoCapitalizeFirst.Checked, 
							mnuAutoCapsLock.Checked, 
							mnuAutoAbbreviations.Checked, 
							tsbInlineSmallCaps.Checked, 
							shortcutsForm.GetAutocorrectDict(), 
							out capsLockOff);
						// Autocorrect reports through capsLockOff when Caps Lock should be
						// switched off.
						if (capsLockOff)
						{
							TurnOFFCapsLockKey();
						}
					}
				}

				// _syncLock guards lastText, so readers on other threads never see a half-built
				// snapshot.
				lock (_syncLock)
				{
					lastText = wpfrtb.GetTextInfo(false);

					if (Program.videoServer != null)
					{
						// Empty text sends an empty string, so parStarts is never indexed when
						// there are no paragraphs.
						if (lastText.text != "")
						{
							// Keeps the last VideoNumLines paragraphs for the video stream by
							// counting back from the end of parStarts; a negative result (fewer
							// paragraphs than lines) is clamped to 0. For example, 5 paragraph
							// starts with VideoNumLines 3 gives 5 - 3 = 2, paragraphs 2 to 4.
							int firstParagraphIndex = lastText.parStarts.Count - Program.settings.VideoNumLines;
							if (firstParagraphIndex < 0)
							{
								firstParagraphIndex = 0;
							}

							rtaNetworking.Streaming.Screen.NewText(lastText.text.Substring(lastText.parStarts[firstParagraphIndex]));
						}
						else
						{
							rtaNetworking.Streaming.Screen.NewText("");
						}
					}
				}
			}
			else
			{
				// Clearing the flag makes the next change count as an edit again. formatChange
				// values above 1 are cleared here, and a value of 1 is left as it is.
				wpfrtb.autocorrectChange = false;
				if (wpfrtb.formatChange > 1)
				{
					wpfrtb.formatChange = 0;
				}
			}
			if (wpfrtb.formatChange == 5)
			{
				wpfrtb.formatChange = 0;
			}
			// The undo and redo flag is cleared after every handled change, and the presentation
			// is refreshed each time.
			wpfrtb.undoRedoTriggered = false;
			updatePresentation();
		}

		private void tmrAutoTimer_Tick(object sender, EventArgs e)
		{
			// A real key press during auto-typing stops it and drops the progress.
			if (wpfrtb.keyPressed)
			{
				mnuTestingAutoType.PerformClick();
				autoTypedText = "";
				return;
			}
			int chunkEnd = autoTypedText.Length;
			int chunkStart = chunkEnd;
			// Random.Next(1, 3) gives 1 or 2, so each tick types one or two characters. With 10
			// already typed and a draw of 2, the chunk is autoText offsets 10 to 11.
			chunkEnd += new Random().Next(1, 3);
			// Once the chunk would run past the end of autoText, the editor is cleared and typing
			// starts over on the next tick.
			if (chunkEnd > autoText.Length)
			{
				wpfrtb.Clear();
				autoTypedText = "";
				return;
			}
			if (wpfrtb.GetText().Length > 0)
			{
				// When the editor no longer begins with what was typed, the text was changed from
				// outside, and auto-typing stops.
				if (!wpfrtb.GetText().StartsWith(autoTypedText, StringComparison.Ordinal))
				{
					mnuTestingAutoType.PerformClick();
					return;
				}
			}
			string text = autoText.Substring(chunkStart, chunkEnd - chunkStart);
			// A chunk ending in "\r" is extended by one character, so the character after it is
			// typed in the same tick.
			if (text.EndsWith("\r", StringComparison.Ordinal))
			{
				text = autoText.Substring(chunkStart, chunkEnd + 1 - chunkStart);
			}
			autoTypedText += text;
			wpfrtb.AppendTextAsInlines(text);
		}

		private void tmrSubtitle_Tick(object sender, EventArgs e)
		{
			SRT.SubtitleItem current = this.subtitlesEnum.Current;
		}

		private void tbrSrtScriptStart_Click(object sender, EventArgs e)
		{
			// A second click stops the timer. Otherwise the start time is set so that now matches
			// the current item's StartOffset. An offset of 00:01:30 gives a start time 90 seconds
			// before now.
			if (this.subtitleTimer.Enabled)
			{
				this.subtitleTimer.Enabled = false;
				return;
			}
			this.subtitleStartTime = DateTime.Now.Subtract(this.subtitlesEnum.Current.StartOffset);
			this.tmrSubtitle_Tick(this, null);
		}

		private void tbrSrtScriptFwd_Click(object sender, EventArgs e)
		{
			// Moves to the next subtitle and returns when there is no current item. Otherwise it
			// restarts the clock from that item as Start does.
			this.subtitlesEnum.MoveNext();
			if (this.subtitlesEnum.Current == null)
			{
				return;
			}
			this.subtitleStartTime = DateTime.Now.Subtract(this.subtitlesEnum.Current.StartOffset);
			this.tmrSubtitle_Tick(this, null);
		}

		#region Utility functions

		/// <summary>
		/// Returns Checked for a menu item or a toolbar button. Any other sender gives false.
		/// </summary>
		public static bool senderChecked(object sender)
		{
			try
			{
				ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
				ToolStripButton toolStripButton = sender as ToolStripButton;
				if (toolStripMenuItem != null)
				{
					return toolStripMenuItem.Checked;
				}
				if (toolStripButton != null)
				{
					return toolStripButton.Checked;
				}
			}
			catch
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// A ToolStripItem whose Tag is null or not a string gives null, because of the as cast.
		/// The default is returned only for senders that are not ToolStripItems.
		/// </summary>
		public static string senderTagStringParser(object sender, string defaultValue = "")
		{
			if (sender is ToolStripItem)
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				string result = defaultValue;
				try
				{
					result = toolStripItem.Tag as string;
				}
				catch
				{
				}
				return result;
			}
			return defaultValue;
		}

		/// <summary>
		/// int.Parse uses the current culture. A null or unparsable Tag leaves the default.
		/// </summary>
		public static int senderTagIntParser(object sender, int defaultValue = 0)
		{
			if (sender is ToolStripItem)
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				int result = defaultValue;
				try
				{
					result = int.Parse((string)toolStripItem.Tag);
				}
				catch
				{
				}
				return result;
			}
			return defaultValue;
		}

		public static float senderTagFloatParser(object sender, float defaultValue = 0f)
		{
			if (sender is ToolStripItem)
			{
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				float result = defaultValue;
				try
				{
					// Commas become dots before an invariant-culture parse, so the result does not
					// depend on the user's decimal separator. A failure leaves the default.
					result = float.Parse(((string)toolStripItem.Tag).Replace(',', '.'), CultureInfo.InvariantCulture);
				}
				catch
				{
				}
				return result;
			}
			return defaultValue;
		}

		private bool arrayContains(char[] arr, char c)
		{
			foreach (char c2 in arr)
			{
				if (c2 == c)
				{
					return true;
				}
			}
			return false;
		}

		public static string stringCapitalize(string text)
		{
			// text must hold at least one character, because text[0] is read directly. For
			// example, "abc" gives "Abc".
			return char.ToUpper(text[0]) + text.Substring(1);
		}

		public static void TurnOFFCapsLockKey()
		{
			// Sends a key press and then a key release (flag 2) of Caps Lock, but only while it is
			// on, so the pair switches it off.
			if (Control.IsKeyLocked(Keys.Capital))
			{
				keybd_event((byte)Keys.Capital, 69, 1, UIntPtr.Zero);
				keybd_event((byte)Keys.Capital, 69, 1 | 2, UIntPtr.Zero);
			}
		}

		private bool isCapsLockOn()
		{
			return Control.IsKeyLocked(Keys.Capital);
		}
		
		public static bool IsVerticalScrollBarVisible(Control c)
		{
			bool result;
			// Reads the window style through GetWindowLong and tests the WS_VSCROLL bit. A control
			// without a handle yet reports false.
			if (!c.IsHandleCreated)
			{
				result = false;
			}
			else
			{
				int windowLong = DocumentForm.GetWindowLong(c.Handle, GWL_STYLE);
				result = ((windowLong & WS_VSCROLL) != 0);
			}
			return result;
		}
		#endregion

		private void autosaveTimer_Tick(object sender, EventArgs e)
		{
			// Each tick writes the autosave copies, which RemoveAutoSavedFiles deletes when the
			// form closes.
			AutoSaveFiles();
		}
	}
}
