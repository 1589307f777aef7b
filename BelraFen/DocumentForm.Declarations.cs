/*
 * Declares shared members of the editing form: a static lock object and log form reference, a
 * private delegate type for an author and text pair, and two integer-backed enums for autocorrect
 * options and form panels.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Diagnostics.CodeAnalysis;
using System.Web;

using System.Net.Http;



using Newtonsoft.Json;


namespace BelraFen
{
    /// <summary>Main text editing form with document- parsing, -handling, -user- and -application-settings, server handling etc. for BelraFen</summary>
    public partial class DocumentForm : Form, IDocumentParserDelegate, IWebServerDelegate, IBonjourAnnouncerDelegate
    {
        #region Declarations

        ///<summary>Object for Watchdog()</summary>
        public static object _syncLock = new object();

        /// <summary>
        /// Static, so every DocumentForm instance shares one reference, which stays null until
        /// something assigns it.
        /// </summary>
        public static TelrafenOnlineLog telrafenOnlineLogForm = null;

        #endregion

        #region Delegate method for Notifications
        private delegate void AddItemDelegate(String author, String text);
        #endregion

        #region Enums

        /// <summary>Autocorrection options</summary>
        protected enum eAutoCorrect : int
        {
            /// <summary>
            /// The values are explicit and contiguous, so casting an option to int gives 0 to 3.
            /// </summary>
            Abbreviations = 0,
            CapitalizeFirst = 1,
            TwoInitialLetters = 2,
            CapsLock = 3,
        }

        /// <summary>Panels of the form</summary>
        protected enum ePanels : int
        {
            /// <summary>
            /// As the zero value, none is what an unassigned ePanels field or array element holds
            /// by default.
            /// </summary>
            none = 0,
            Main = 1,
            Abbreviations = 2,
            ScriptedPlayer = 3,
            Messages = 4,
        }

        #endregion
    }
}
