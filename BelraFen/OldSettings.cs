namespace BelraFen
{
    /// <summary>
    /// Licence values of the earlier version, migrated once when no ini file exists yet
    /// (Program.LoadSaveAppSettings). The earlier version's store is not named anywhere in this
    /// program, so nothing is read and both values stay null; the migration then does nothing.
    /// </summary>
    public class OldSettings
    {
        public static string oldLicenseKey;
        public static string oldLicenseRegName;
    }
}
