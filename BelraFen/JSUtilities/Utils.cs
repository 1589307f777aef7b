using System;
using System.IO;
using System.Text;
using System.Threading;

namespace JSUtilities
{
    /// <summary>
    /// Helper functions and per-user paths. The paths are static and do not depend on an
    /// instance: settings live in ApplicationData/BelraFen/BelraFen.ini (on Linux ~/.config),
    /// temporary and autosave files in the user's temp folder under BelraFen.
    /// </summary>
    public class Utils
    {
        const string appFolder = "BelraFen";

        /// <summary>Per-user application data folder, with a trailing separator.</summary>
        public static string pathAppDataRoaming = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appFolder) + Path.DirectorySeparatorChar;
        /// <summary>Full path of the ini file. Settable, so another file can be used.</summary>
        public static string pathSettings = pathAppDataRoaming + appFolder + ".ini";
        /// <summary>Temp folder with a trailing separator, "" when it cannot be created.</summary>
        public static string pathTemp = GetTempFolder();

        // Held for the life of the process, so the name stays taken.
        static Mutex instanceMutex;

        // Program keeps an instance; all members are static, so the name is not needed.
        public Utils(string prgName)
        {
        }

        static string GetTempFolder()
        {
            try
            {
                string path = Path.Combine(Path.GetTempPath(), appFolder) + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(path);
                return path;
            }
            catch { return ""; }
        }

        /// <summary>
        /// True for the first running instance of the current user, false if one already runs.
        /// </summary>
        public static bool isFirstInstanceForUser()
        {
            bool createdNew;
            instanceMutex = new Mutex(true, "Local\\" + appFolder + "_" + Environment.UserName, out createdNew);
            return createdNew;
        }

        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Creates the folder of the file path. True if the folder exists afterwards.
        /// </summary>
        public static bool CreateDirectory(string filePath)
        {
            try
            {
                string dir = Path.GetDirectoryName(filePath);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                return Directory.Exists(dir);
            }
            catch { return false; }
        }

        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        public static string Base64Decode(string base64EncodedData)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64EncodedData));
        }
    }
}
