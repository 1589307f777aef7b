using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace BelraFen
{
    /// <summary>
    /// The program's folder under the common (all users) application data folder:
    /// CommonApplicationData\company\product. It is created when missing; with allUsers the
    /// Users group gets full control of it, so data written by one user can be replaced by
    /// another.
    /// </summary>
    public class CommonApplicationData
    {
        public string ApplicationFolderPath { get; private set; }

        public CommonApplicationData(string companyFolder, string applicationFolder, bool allUsers)
        {
            ApplicationFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyFolder, applicationFolder);
            if (!Directory.Exists(ApplicationFolderPath))
            {
                DirectoryInfo directory = Directory.CreateDirectory(ApplicationFolderPath);
                if (allUsers)
                {
                    DirectorySecurity security = directory.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                        FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None, AccessControlType.Allow));
                    directory.SetAccessControl(security);
                }
            }
        }
    }
}
