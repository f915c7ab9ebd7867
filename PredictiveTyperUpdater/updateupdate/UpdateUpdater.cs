/*
 * Runs once without a main form. It reads the update settings and version file from the program
 * folder, fetches a version string, downloads a zip into tmp, then extracts it and copies its
 * contents over the program folder. It then records the new updater version and launches
 * update.exe. A failure inside the try shows one message box and stops before update.exe starts.
 * tmp is deleted after success and failure alike.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Ionic.Zip;
using PredictiveTyper.Versioning;

namespace PredictiveTyper.Updater
{
    /// <summary>
    /// updateupdate.exe: PredictiveTyper starts it on close when the update server has a newer
    /// updater. It installs the updater's files as frmUpdater installs an update, trying the
    /// addresses in turn, stores the new UpdaterVersion and starts update.exe.
    /// </summary>
    static class UpdateUpdater
    {
        [STAThread]
        static void Main()
        {
            string programFolder = AppDomain.CurrentDomain.BaseDirectory;
            string tmpFolder = Path.Combine(programFolder, "tmp");
            string zipFile = Path.Combine(tmpFolder, "files.zip");
            UpdateSettings updaterSettings = new UpdateSettings(programFolder + "updatesettings.settings");
            Versions versions = new Versions(programFolder + "version.settings");
            WebClient client = new WebClient();
            Directory.CreateDirectory(tmpFolder);
            try
            {
                string available = null;
                // The first URL that answers is used, and a WebException moves on to the next. If
                // none answer, available stays null, and reading the version below throws, which
                // leads to the failure message.
                foreach (string url in updaterSettings.CheckVersionUrls)
                {
                    try
                    {
                        available = client.DownloadString(url);
                        break;
                    }
                    catch (WebException)
                    {
                    }
                }
                foreach (string url in updaterSettings.UpdateUrlS)
                {
                    try
                    {
                        // #type# becomes "updater" and #from# the current updater version in
                        // invariant form. For example, 1.5 gives "1.5", never "1,5", whatever the
                        // locale. If every URL fails, no zip exists and ZipFile.Read throws.
                        client.DownloadFile(url.Replace("#type#", "updater").Replace("#from#", versions.UpdaterVersion.ToString(CultureInfo.InvariantCulture)), zipFile);
                        break;
                    }
                    catch (WebException)
                    {
                    }
                }
                using (ZipFile zip = ZipFile.Read(zipFile))
                {
                    frmUpdater.ExtractWithinFolder(zip, tmpFolder);
                }
                // A false result is turned into an exception, so an incomplete copy also ends in
                // the failure message and update.exe is not started.
                if (!frmUpdater.CopyAll(new DirectoryInfo(tmpFolder), new DirectoryInfo(programFolder), new string[] { zipFile }))
                {
                    throw new IOException("Cannot copy all files.");
                }
                // The text is split on '#' and the second part is read as an invariant double, so
                // "p#2.1" stores 2.1. Text with fewer than two parts throws.
                versions.UpdaterVersion = Convert.ToDouble(available.Split('#')[1], CultureInfo.InvariantCulture);
                versions.Serialize(programFolder + "version.settings");
            }
            catch (Exception)
            {
                MessageBox.Show("Updater update failed. Please check your Internet connection and firewall settings, or try again later.", "Update failed");
                return;
            }
            finally
            {
                // Runs on every exit from the try, including the early return in the catch.
                // Passing true also removes the extracted files and the zip.
                Directory.Delete(tmpFolder, true);
            }
            // Reached only when every step succeeded, because the catch returns first.
            Process.Start(programFolder + "update.exe");
        }
    }
}
