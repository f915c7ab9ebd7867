// updateupdate.exe: updates the updater. PredictiveTyper starts it on close when the update
// server has a newer updater. It downloads the updater's files (#type# = updater, #from# = the
// installed UpdaterVersion), installs them into the program folder, stores the new
// UpdaterVersion in version.settings and starts update.exe.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using Ionic.Zip;
using PredictiveTyper.Versioning;

namespace PredictiveTyper.Stubs
{
    static class UpdateUpdate
    {
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            UpdateSettings settings = new UpdateSettings(folder + "updatesettings.settings");
            Versions versions = new Versions(folder + "version.settings");
            WebClient client = new WebClient();
            string available = client.DownloadString(settings.CheckVersionUrls[0]);
            string zipFile = Path.GetTempFileName();
            client.DownloadFile(settings.UpdateUrlS[0].Replace("#type#", "updater").Replace("#from#", versions.UpdaterVersion.ToString()), zipFile);
            using (ZipFile zip = ZipFile.Read(zipFile))
            {
                zip.ExtractAll(folder, ExtractExistingFileAction.OverwriteSilently);
            }
            File.Delete(zipFile);
            versions.UpdaterVersion = Convert.ToDouble(available.Split('#')[1], CultureInfo.InvariantCulture);
            versions.Serialize(folder + "version.settings");
            Process.Start(folder + "update.exe");
        }
    }
}
