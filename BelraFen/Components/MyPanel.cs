using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelraFen.Components
{
    /// <summary>
    /// Panel that holds one of the main window's docked parts (editor, abbreviations, messages,
    /// script player). The main window asks it whether one of its controls has focus when it moves
    /// between panels; its BackColor shows as the focus frame around the padding.
    /// </summary>
    public class MyPanel : Panel
    {
        private DocumentForm documentForm;

        public MyPanel(IContainer container)
        {
            container.Add(this);
        }

        public void setDocumentForm(DocumentForm form)
        {
            this.documentForm = form;
        }

        public bool hasFocusedControl()
        {
            foreach (Control ctrl in getAllControls())
            {
                if (ctrl.Focused)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// All controls inside the panel, children before their own children.
        /// </summary>
        public IEnumerable<Control> getAllControls()
        {
            return getAllControls(this);
        }

        private static IEnumerable<Control> getAllControls(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {
                yield return ctrl;
                foreach (Control child in getAllControls(ctrl))
                {
                    yield return child;
                }
            }
        }
    }
}
