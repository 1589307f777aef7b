/*
 * Turns Ctrl and Ctrl+Shift key combinations from the WPF text item into clicks on the form's menu
 * items, so each shortcut runs the same handler as its menu command. The rest of the file holds
 * menu handlers and a timer tick that flashes the server status text. A matched shortcut sets
 * e.handled and returns; any other combination leaves e untouched.
 */
using System;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Net.Http;
using System.Linq;
using Newtonsoft.Json;
using System.IO.Ports;
using System.Security.Cryptography;

using WpfEditor;
using System.Windows.Input;
using Key = System.Windows.Input.Key;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.Windows.Media;
using Path = System.IO.Path;
using System.Windows;

namespace BelraFen {
	public partial class DocumentForm : Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate
	{

		//** BEGIN WPF TEXT ITEM SHORTCUT EVENT PROCESSING

		public void ShortcutPressed(object sender, ShortcutEventArgs e) {
			// Any combination with either Alt key held is ignored and left unhandled.
			bool altPressed = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
			if (altPressed) return;

			switch (e.key) {

				case Key.L:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuAlignmentLeft.PerformClick();
					return;
				}
				if( e.ctrl && e.shift) {
					e.handled=true;
					mnuAutoCapsLock.PerformClick();
					return;
				}				
			break;
			
				case Key.R:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuAlignmentRight.PerformClick();
					return;
				}
				break;
			
				case Key.E:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuAlignmentCenter.PerformClick();
					return;
				}
				break;
			
				case Key.B:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuInlineBold.PerformClick();
					return;
				}
				break;
				
				case Key.I:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuInlineItalic.PerformClick();
					return;
				}
				if( e.ctrl && e.shift) {
					e.handled=true;
					mnuAutoTwoInitialLetters.PerformClick();
					return;
				}
				break;
				
				case Key.K:
				if( e.ctrl && e.shift) {
					e.handled = true;
					mnuInlineSmallCaps.PerformClick();
					return;
				}
				break;
					
				case Key.U:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuInlineUnderline.PerformClick();
					return;
				}
				break;
				
				// The top-row 1 and the numeric-pad 1 both trigger superscript.
				case Key.NumPad1:
				case Key.D1:
				if( e.ctrl && !(e.shift)) {
					e.handled=true;
					mnuInlineSuperscript.PerformClick();
					return;
				}
				break;
					
				case Key.C:
				if( e.ctrl && e.shift) {
					e.handled = true;
					mnuAutoCapitalizeFirst.PerformClick();
					return;
				}
				break;
			
				case Key.A:
				if( e.ctrl && e.shift) {
					e.handled = true;
					mnuAutoAbbreviations.PerformClick();
					return;
				}
				break;
			
				// Both the numeric-pad plus and the main-keyboard plus key enlarge the font.
				case Key.Add:
				case Key.OemPlus:
				if( e.ctrl && !(e.shift)) {
					e.handled = true;
					mnuIncreaseFontSize.PerformClick();
					return;
				}
				break;
			
				case Key.Subtract:
				case Key.OemMinus:
				if( e.ctrl && !(e.shift)) {
					e.handled = true;
					mnuDecreaseFontSize.PerformClick();
					return;
				}
				break;
			}

		}

		//** END WPF TEXT ITEM SHORTCUT EVENT PROCESSING

		private void youtubeStreamToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenYoutubeDlg();
		}

		private void mnuCreateAbbreviation_Click(object sender, EventArgs e)
		{
			// The selection is accepted only if it is not blank, is at most 30 characters, and has
			// no whitespace or punctuation; for example "etc." fails on its period, and every
			// rejection returns silently.
			string s = wpfrtb.GetSelectedText();
			
			if( string.IsNullOrWhiteSpace( s )) return;
			
			if( s.Length > 30 ) return;
			
			if( s.Any( x => Char.IsWhiteSpace(x) ) ) return; // no white space!
			
			if( s.Any( x => Char.IsPunctuation(x) ) ) return; // no punctuation
			
			// turn on display of abbreviations if not displayed
			
			if( !mnuAbbreviations.Checked ) showAbbreviations(!mnuAbbreviations.Checked);

			// add shortcut...

			shortcutsForm.AddFromRTB(s);
		}
		
		/// <summary>
		/// Ticks 1 to 10 each swap the colour between red and WindowText; tick 11 stops the timer
		/// and forces red. This handler never resets blinkCount.
		/// </summary>
		private void blinkTimer_Tick(object sender, EventArgs e)
		{
			blinkCount++;
			if( blinkCount > 10 ) {
				blinkTimer.Stop();
				statusBarServerState.ForeColor = System.Drawing.Color.Red;
				return;
			}
			statusBarServerState.ForeColor = statusBarServerState.ForeColor == System.Drawing.Color.Red ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
		}
	}
}
