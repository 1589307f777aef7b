using System;
using System.IO;
using System.Windows.Forms;

namespace BelraFen.Utilities
{
    #region MouseCur Class

    /// <summary>
    /// This class contains shared methods used to work with cursors
    /// </summary>
    public static class MouseCur
    {
        #region Get cursor from resources.
        /// <summary>
        /// Get cursor from resources.
        /// </summary>
        public static System.Windows.Forms.Cursor GetCursor(string cursorName)
        {
            // The resource must be a byte array. A missing or non-byte entry gives null, and
            // MemoryStream throws ArgumentNullException.
            using (System.IO.MemoryStream stream = 
                new MemoryStream(Properties.Resources.ResourceManager.GetObject(cursorName) as Byte[]))
            {
                return new System.Windows.Forms.Cursor(stream);
            }
        }
        #endregion
    }

    #endregion
}
