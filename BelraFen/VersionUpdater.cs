/*
 * Checks a remote server for a newer version and lets the caller skip it or download and run its
 * setup. checkForUpdates starts an asynchronous request, and its completion handler stores the
 * returned version string. On success the handler also tries to fetch a changelog and raises
 * updateAvailableCallback; on a 403 or 404 error it raises updateNotAvailableCallback.
 * skipNewVersion and downloadNewVersion read the stored version string, so they are meant to run
 * after a successful check.
 */
using System;
using System.Text;
using System.Net;
using System.Windows.Forms;
using System.Reflection;

using JSUtilities;

namespace BelraFen
{
    class VersionUpdater
    {
        private string newVersionString;

        public event EventHandler updateAvailableCallback;

        public event EventHandler updateNotAvailableCallback;

        private static string newVersionUrl { get { return Program.settings.UpdateURL; } }

        private static string setupFileName = "BelraFenSetup.exe";

        /// <summary>
        /// Shared by all instances; true only when a changelog file was saved during the latest
        /// successful check.
        /// </summary>
        public static bool changelogAvailable = false;

        internal void checkForUpdates(bool manual = false)
        {
            // Reset first so a changelog saved by an earlier check is not reported for this one.
            changelogAvailable = false;
            // Only manual checks subscribe the "already up to date" message box; the handler
            // unsubscribes itself after showing it.
            if (manual)
            {
                this.updateNotAvailableCallback += new EventHandler(UpdateNotAvailableHandler);
            }
            // The query sends the last skipped or installed version, falling back to the running
            // assembly's version when none is recorded.
            String strVers = Program.settings.LastCheckedVersion;
            if (strVers == null || strVers == "") {
                strVers = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            try
            {
                WebClient client = new WebClient();
                client.Encoding = System.Text.Encoding.UTF8;
                client.Proxy = null;
                client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(client_DownloadStringCompleted);
                // UpdateURL is concatenated directly, so it must already end with a path
                // separator.
                Uri uriNewVersion = new Uri(VersionUpdater.newVersionUrl + "currentVersion/index.php?version=" + strVers);
				client.DownloadStringAsync(uriNewVersion);
            }
            catch (Exception) { }
        }

        public void client_DownloadStringCompleted(Object Sender, DownloadStringCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                // The response body is used verbatim as the version, and later as a path segment
                // in the changelog and setup URLs.
                this.newVersionString = e.Result;
                // The changelog is fetched only when something listens for the update callback.
                if (this.updateAvailableCallback != null)
                {
					using (WebClient client = new WebClient())
					{
						try {
							// Takes the two-letter language prefix, for example "de-DE" gives
							// "de". A shorter value throws, is caught, and falls through to the
							// English attempt.
							var langVersion = Program.settings.CurrentLang.Substring(0, 2);
							Uri uriChangelog = new Uri(VersionUpdater.newVersionUrl + this.newVersionString + "/changelog." + langVersion + ".rtf");
							// Synchronous download inside the completion handler, so the callback
							// waits for it.
							client.DownloadFile(uriChangelog, Utils.pathAppDataRoaming + "changelog.rtf");
							changelogAvailable = true;
						}
						catch (Exception) { }
						if (!changelogAvailable) {
							try {
								Uri uriChangelog = new Uri(VersionUpdater.newVersionUrl + this.newVersionString + "/changelog.en.rtf");
								client.DownloadFile(uriChangelog, Utils.pathAppDataRoaming + "changelog.rtf");
								changelogAvailable = true;
							}
							catch (Exception) { }
						}
					}
                    // Raised whether or not a changelog was saved; listeners can check
                    // changelogAvailable.
                    this.updateAvailableCallback(this, e);
                }
            }
            else
            {
                // Only errors whose message contains 403 or 404 count as "no update"; other errors
                // raise nothing.
                if (e.Error.Message.IndexOf("403") >= 0 || e.Error.Message.IndexOf("404") >= 0)
                {
                    if (this.updateNotAvailableCallback != null)
                    {
                        this.updateNotAvailableCallback(this, e);
                    }
                }
            }
        }

        public void skipNewVersion()
        {
            try
            {
                // The skipped version becomes the version sent with the next check.
                Program.settings.LastCheckedVersion= this.newVersionString;
            }
            catch
            {
            }
        }

        public void downloadNewVersion()
        {
            string pathTemp = Utils.pathTemp;
            string fileName = VersionUpdater.setupFileName;
            // An empty temp path means nothing is downloaded.
            if (pathTemp != "")
            {
                DownloadForm downloadDialog = new DownloadForm(VersionUpdater.newVersionUrl + this.newVersionString + "/" + VersionUpdater.setupFileName, pathTemp, fileName);
                if (downloadDialog.ShowDialog() == DialogResult.OK)
                {
                    // After a confirmed download, the version is recorded, the setup is started,
                    // and the application exits.
                    Program.settings.LastCheckedDate = DateTime.Today;
                    Program.settings.LastCheckedVersion = this.newVersionString;
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(pathTemp, fileName));
                    Application.Exit();
                }
            }
        }

        public void UpdateNotAvailableHandler(object sender, EventArgs e)
        {
            MessageBox.Show(GlobalStrings.Version_AlreadyUpToDate, "BelraFen", MessageBoxButtons.OK);
            // A newly created delegate for the same method and instance matches the subscribed
            // one, so it is removed.
            this.updateNotAvailableCallback -= new EventHandler(UpdateNotAvailableHandler);
        }
    }
}
