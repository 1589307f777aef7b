using System;
using System.Windows.Input;

namespace WpfEditor
{
    /// <summary>
    /// A Ctrl key combination pressed in the editor. The host sets handled when it acted on the
    /// key, and the editor then keeps the key from the RichTextBox.
    /// </summary>
    public class ShortcutEventArgs : EventArgs
    {
        public Key key;
        public bool ctrl;
        public bool shift;
        public bool handled;

        public ShortcutEventArgs(Key key, bool ctrl, bool shift)
        {
            this.key = key;
            this.ctrl = ctrl;
            this.shift = shift;
        }
    }
}
