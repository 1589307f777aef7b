/*
 * Extends a printable rich text box with text formatting through a Text Object Model document
 * wrapper, raw RTF edits and Win32 messages. Formatting methods first call InitDocumentRange,
 * which creates the shared TextDocument once and resets the shared textRange to the whole
 * document; getShadow and setShadow then point textRange at the current selection. Scrolling, the
 * formatting rectangle and redraw locking go straight to the window handle through SendMessage and
 * LockWindowUpdate. Line spacing is read and written by rewriting the \sl…\slmult1 control words
 * in the Rtf string. Several formatting methods swallow exceptions, while setFont and setBold show
 * them in a message box.
 */
using ExtendedRichTextBox;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RTF;
using TextObjectModel;

namespace BelraFen {
    namespace Components {
        using System.Text.RegularExpressions;

        public class MyRichTextBox : RichTextBoxPrintCtrl {
            const int WM_VSCROLL = 277;
            const uint SB_LINEUP = 0;
            const uint SB_LINEDOWN = 1;
            const uint SB_PAGEUP = 2;
            const uint SB_PAGEDOWN = 3;
            const uint SB_TOP = 6;
            const uint SB_BOTTOM = 7;
            const uint SB_ENDSCROLL = 8;

            const Int32 EmGetrect = 178;
            const Int32 EmSetrect = 179;

            [DllImport("user32.dll")]
            private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

            [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr LoadLibrary(string lpFileName);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
            [DllImport("user32.dll")]
            public static extern bool LockWindowUpdate(IntPtr hWndLock);

            /// <summary>
            /// Point size used for the control's own Font in setFont, with zero meaning the program
            /// setting; setFont and modifyFontsize update it afterwards.
            /// </summary>
            public float myCurrentSize = 6;
            TextDocument textDocument;
			/// <summary>
			/// Shared range that InitDocumentRange resets to the whole document; getShadow and
			/// setShadow replace it with the selection until the next reset.
			/// </summary>
			TextRange textRange;

		    /// <summary>
		    /// Raised before the base Undo or Redo runs; nothing in this class reads or clears it.
		    /// </summary>
		    public bool undoRedoTriggered;

            public MyRichTextBox() : base() {
                MouseWheel += Me_MouseWheel;
                LanguageOption = RichTextBoxLanguageOptions.AutoFont;
            }

            /// <summary>
            /// Each wheel event scrolls exactly one line in its direction, whatever the size of
            /// Delta, and any failure is ignored.
            /// </summary>
            void Me_MouseWheel(object sender, MouseEventArgs e) {
				try {
					if(e.Delta < 0) {
						SendMessage(Handle, WM_VSCROLL, (IntPtr)SB_LINEDOWN, IntPtr.Zero);
					} else {
						SendMessage(Handle, WM_VSCROLL, (IntPtr)SB_LINEUP, IntPtr.Zero);
					}
					// Handled keeps the control's own wheel scrolling from adding more lines.
					if (e is HandledMouseEventArgs handled) handled.Handled = true;
				} catch {}
			}

			/// <summary>
			/// Read when the window handle is created: if msftedit.dll loads, the newer RICHEDIT50W
			/// class is used, otherwise the base class name stays.
			/// </summary>
			protected override CreateParams CreateParams {
				get {
					var cp = base.CreateParams;
					if (LoadLibrary("msftedit.dll") != IntPtr.Zero) {
						cp.ClassName = "RICHEDIT50W";
					}
					return cp;
				}
			}

			/// <summary>
			/// The document wrapper is built only once, but the range is reset on every call; if
			/// creation fails, the fields keep their old values and the caller's next access throws
			/// into its own catch.
			/// </summary>
			private void InitDocumentRange() {
                try {
					if(textDocument == null) {
						textDocument = TextDocument.FromRichTextBox(this, true);
					}
					textRange = textDocument.EntireRange;
				} catch {}
			}

			/// <summary>
			/// Moving the caret to the end first keeps the caret and the view together after the
			/// scroll to the bottom.
			/// </summary>
			public void ScrollToBottom() {
                SelectionStart = Text.Length;
                SendMessage(Handle, WM_VSCROLL, (IntPtr)SB_BOTTOM, IntPtr.Zero);
            }

		    public void Undo() {
		        undoRedoTriggered = true;
		        base.Undo();
		    }

		    public void Redo()
		    {
                undoRedoTriggered = true;
                base.Redo();
            }

            /// <summary>
            /// Nesting count, so only the outermost Suspend locks drawing and only the matching
            /// last Resume unlocks it.
            /// </summary>
            int lockCount;
            public void Suspend() {
                if (lockCount == 0) LockWindowUpdate(Handle);

                lockCount++;
            }

            public void Resume() {
                // Calls must pair with Suspend; drawing is unlocked only when the count returns to
                // exactly zero.
                lockCount--;

                if (lockCount == 0)
                    LockWindowUpdate(IntPtr.Zero);
            }

            [DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
            static extern int SendMessageRefRect(IntPtr hWnd, uint msg, int wParam, ref RECT rect);

            /// <summary>
            /// Set inner margin of RichTextBox
            /// </summary>
            public void SetInnerMargins(int padding) {
                // For example, padding 5 in a 200 by 100 client area gives a text rectangle at (5,
                // 5) that is 190 wide and 90 high.
                SetInnerMargins(padding, padding, padding, padding);
            }

            /// <summary>
            /// Set inner margin of RichTextBox
            /// </summary>
            public void SetInnerMargins(int leftAndRight, int topAndBottom) {
                SetInnerMargins(leftAndRight, topAndBottom, leftAndRight, topAndBottom);
            }

            public void SetInnerMargins(MarginsForm margins)
            {
                SetInnerMargins(margins.left, margins.top, margins.right, margins.bottom);
            }

            /// <summary>
            /// Set inner margin of RichTextBox
            /// </summary>
            public void SetInnerMargins(int left, int top, int right, int bottom) {
                //The margins are taken from the client area, so setting them again does not shrink
                //the text area further
                var rc = ClientRectangle;

                //Set new size --> x,y=upper left corner
                SetFormattingRect(new Rectangle(left, top, rc.Width - left - right, rc.Height - top - bottom));
            }

			/// <summary>
			/// The Rectangle is turned into a Win32 RECT, which holds right and bottom edges rather
			/// than width and height.
			/// </summary>
			private void SetFormattingRect(Rectangle rect) {
                // store in struct
                var rc = new RECT(rect);

                // send EM_SETRECT
                SendMessageRefRect(Handle, EmSetrect, 0, ref rc);
            }

            private Rectangle GetFormattingRect() {
                //Get current formatting rectangle
                var rc = new Rectangle();
                SendMessage(Handle, EmGetrect, IntPtr.Zero, ref rc);
                return rc;
            }


			/// <summary>
			/// Field order matches the Win32 RECT layout so it can be passed by reference to
			/// SendMessage.
			/// </summary>
			private struct RECT {
                public readonly Int32 Left;
                public readonly Int32 Top;
                public readonly Int32 Right;
                public readonly Int32 Bottom;

                private RECT(Int32 left, Int32 top, Int32 right, Int32 bottom) {
                    Left = left;
                    Top = top;
                    Right = right;
                    Bottom = bottom;
                }

                public RECT(Rectangle r)
                    : this(r.Left, r.Top, r.Right, r.Bottom) {
                }
			}

			[DllImport("user32.dll", CharSet = CharSet.Auto)]
        	private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, ref Rectangle lParam);

            public float LineSpacing {
                // The first \slN\slmult1 in the RTF is read, and the first digit run in that match
                // is N; 240 means single spacing, so \sl360\slmult1 gives 1.5. With no match the
                // result is 1.
                get {
                    if (Rtf != null) {
                        Regex re = new Regex(@"\\sl\d+\\slmult1");
                        Match ma = re.Match(Rtf);
                        if (ma.Success) {
                            re = new Regex(@"\d+");
                            ma = re.Match(ma.Value);
                            if (ma.Success) {
                                return int.Parse(ma.Value) / 240f;
                            }
                        }
                    }
                    return 1f;
                }
                set {
                    if (Rtf != null) {
                        // Assigning Rtf resets the selection, so it is saved here and restored at
                        // the end.
                        int cStart = SelectionStart;
                        int cLen = SelectionLength;

                        // The fraction is dropped: 1.15 gives 276, so \sl276\slmult1.
                        float sl = 240f * value;
                        int intSL = (int)sl;

                        string newLS = @"\sl" + intSL.ToString() + @"\slmult1";

                        Regex re = new Regex(@"\\sl\d+\\slmult1");
                        Match ma = re.Match(Rtf);
                        if (ma.Success) {
                            // Replace changes every copy of the first matched text, so paragraphs
                            // with that same spacing all get the new value.
                            Rtf = Rtf.Replace(ma.Value, newLS);
                        } else {
                            // With no spacing present, the control word is inserted after every
                            // \pard, so each paragraph gets it.
                            Rtf = Rtf.Replace(@"\pard", @"\pard" + newLS);
                        }

                        SelectionStart = cStart;
                        SelectionLength = cLen;
                    }
                }
            }

		    public bool getShadow() {
		        try {
		            InitDocumentRange();
		            textRange = textDocument.Selection;

                    // A null Shadow is read as false, as is any exception.
                    if (textRange.Font.Shadow == null) {
                        return false;
                    }

                    return (bool)textRange.Font.Shadow;
                } catch {}
		        return false;
		    }

            public void setFont(Font newFont) {
                // Marks how far the method got, so the error message shows which stage failed.
                var step = 0;

                try {
                    InitDocumentRange();
                    step = 1;
                    FontStyle fs = FontStyle.Regular;
                    if(newFont.Bold) {
                        fs = FontStyle.Bold;
                    }

                    // The control's own Font uses the stored size, not newFont.Size; only bold is
                    // kept from the style. With myCurrentSize 6 and a 12 point bold font, the
                    // control gets 6 point bold, the document ranges get 12 and myCurrentSize
                    // becomes 12.
                    float size = myCurrentSize;

                    if(size == 0) {
                        size = Program.settings.FontSize;
                    }

                    string name = newFont.Name;

                    if(string.IsNullOrWhiteSpace(newFont.Name)) {
                        name = "Arial";
                    }

                    Font = new Font(name, size, fs);
                    SelectionFont = Font;

                    step = 2;
                    textRange.Font.Size = newFont.Size;
					textRange.Font.Name = name;
					textRange.Font.Bold = newFont.Bold;

                    step = 3;
                    textDocument.DocumentFont.Name = name;
					textDocument.DocumentFont.Size = newFont.Size;
					textDocument.DocumentFont.Bold = newFont.Bold;

                    step = 4;
                    textDocument.Selection.Font.Name = name;
					textDocument.Selection.Font.Size = newFont.Size;
					textDocument.Selection.Font.Bold = newFont.Bold;
					myCurrentSize = newFont.Size;

				} catch(Exception ex) {
                    MessageBox.Show(step + " " + ex.Message);
                }
			}

			public void modifyFontsize(int increment) {
				try {
					InitDocumentRange();
					// The new size is the selection's size plus the increment, applied to the
					// whole document, the default font and the selection: with a 10 point
					// selection and increment 2, all become 12.
					textRange.Font.Size = textDocument.Selection.Font.Size + increment;
					textDocument.DocumentFont.Size = textRange.Font.Size;
					textDocument.Selection.Font.Size = textRange.Font.Size;
					myCurrentSize = (float)textRange.Font.Size;
				} catch {}
			}

			public void setBold(bool bold) {
                try {
                    InitDocumentRange();
                    if(bold) {
                        textRange.Font.Bold = true;
                    } else {
                        textRange.Font.Bold = false;
                    }

                    // Bold is set on the whole document range, the document default and the
                    // selection, so new typing matches.
                    textDocument.DocumentFont.Bold = bold;
                    textDocument.Selection.Font.Bold = bold;
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, GlobalStrings.Exception_Error);
                }
            }

		    public void setFormat(FormatProfil format) {
		        // Everything is selected so the Selection properties apply to all text;
		        // LineSpacing keeps that selection, and DeselectAll ends it.
		        this.SelectAll();
		        this.SelectionColor = ForeColor = format.textColor;
		        BackColor = format.backgroundColor;
		        this.SelectionFont = Font = format.font;
		        LineSpacing = format.linespacing;

		        this.DeselectAll();
		    }

			public void setShadow(bool shadow) {
				try {
					InitDocumentRange();
					// Only the current selection is changed here, not the whole document.
					textRange = textDocument.Selection;
					if(shadow) {
						textRange.Font.Shadow = true;
					} else {
						textRange.Font.Shadow = false;
					}
				} catch {}
			}
			      

			public void setInlineFormat(CHARFORMATINFO fmt) {
                try {
	                InitDocumentRange();
	                // The range comes from the format's start index and length.
	                textRange.SetRange(fmt.startIndex, fmt.length);
	                if(fmt.format.IsBold) {
	                    textRange.Font.Shadow = true;
	                } else {
	                    textRange.Font.Shadow = false;
	                }

	                // Italic and small caps are set either way, while superscript is turned on
	                // only for a positive value, subscript only for a negative one, and zero
	                // leaves both as they were.
	                if(fmt.format.IsItalic) {
	                    textRange.Font.Italic = true;
	                } else {
						textRange.Font.Italic = false;
	                }

	                if(fmt.format.SuperScript > 0) {
	                    textRange.Font.Superscript = true;
	                }

	                if(fmt.format.SuperScript < 0) {
	                    textRange.Font.Subscript = true;
	                }

	                if(fmt.format.IsSmallCaps) {
	                    textRange.Font.SmallCaps = true;
	                } else {
	                    textRange.Font.SmallCaps = false;
                    }
                } catch {}
            }
        }
    }
}
