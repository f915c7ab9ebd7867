/*
 * Runs the updater code against a local HTTP server process built from a temporary release folder.
 * It checks the silent update check, the updater's self-update and model downloads. Server writes
 * the release, finds a free loopback port, starts the stub server there and waits for its first
 * output line. ProgramFolder gives a program folder whose settings point at that server, and
 * Dispose kills the process. The tests that change MainController's static folders restore the old
 * values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Updater;
using PredictiveTyper.Util;
using PredictiveTyper.Versioning;
using PredictiveTyper.View;
using Xunit;

namespace PredictiveTyper.Tests
{
    /// <summary>
    /// The update server stand-in on a free loopback port, serving a release folder: program
    /// version 2 with one file, updater version 1.5 (update.exe and one file) and one model.
    /// </summary>
    class Server : IDisposable
    {
        /// <summary>
        /// The bin folder two levels above the test assembly's folder, which holds the built
        /// executables, the stubs and data/English.lm.
        /// </summary>
        public static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../bin/"));
        private Process process;
        public int Port;

        public Server()
        {
            string release = ModelTests.TempFolder();
            Versions versions = new Versions();
            versions.ProgramVersion = 2;
            versions.UpdaterVersion = 1.5;
            versions.Serialize(Path.Combine(release, "version.settings"));
            Directory.CreateDirectory(Path.Combine(release, "application"));
            File.WriteAllText(Path.Combine(release, "application", "news.txt"), "Version 2");
            Directory.CreateDirectory(Path.Combine(release, "updater"));
            File.Copy(Path.Combine(Bin, "update.exe"), Path.Combine(release, "updater", "update.exe"));
            File.WriteAllText(Path.Combine(release, "updater", "notes.txt"), "Updater 1.5");
            Directory.CreateDirectory(Path.Combine(release, "models"));
            File.WriteAllText(Path.Combine(release, "models", "models.txt"), "Testish#testish#1.5\nGone#gone#1.0\n");
            // The served model is a copy of the English model under another name.
            File.Copy(Path.Combine(Bin, "data/English.lm"), Path.Combine(release, "models", "testish.lm"));

            // Port 0 lets the system pick a free port. The listener stops at once so that the
            // server process can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Bin + "stubs/UpdateServer.exe\" " + Port + " \"" + release + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, before any request is made.
            process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// A program folder whose settings point at this server, with version 1 installed.
        /// </summary>
        public string ProgramFolder()
        {
            string folder = ModelTests.TempFolder() + "/";
            string url = "http://127.0.0.1:" + Port + "/";
            // Three addresses, each after a line holding 1: the version address, the update
            // address with #type# and #from# to be filled in, and the model list.
            File.WriteAllText(folder + "updatesettings.settings", "1\n" + url + "version\n1\n" + url + "update?type=#type#&from=#from#\n1\n" + url + "models\n");
            // Default Versions, the installed version 1 set against the server's 2.
            new Versions().Serialize(folder + "version.settings");
            return folder;
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    public class UpdateTests
    {
        [Fact]
        public void SilentCheckFindsNewerProgramAndUpdater()
        {
            using (Server server = new Server())
            {
                ArticleEditor editor = new ArticleEditor();
                MainController.GetInstance();
                // programFolder is static; its old value is kept for restoring.
                string programFolder = MainController.programFolder;
                MainController.programFolder = server.ProgramFolder();
                // Fresh settings from a missing file before the check sets its flags.
                ApplicationSettings.GetInstance(Path.Combine(ModelTests.TempFolder(), "none.settings"));
                // The check runs in the background, so the loop waits up to 10 s. DoEvents pumps
                // messages so that results sent to the window's thread arrive.
                EditorTests.Call(editor, "CheckUpdates", true);
                for (int i = 0; i < 100 && !ApplicationSettings.GetInstance().UpdateUpdaterExists; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                // Closing to update: an updater that does not start leaves the update pending.
                MainController.GetInstance().SetSplashForm(new SplashForm());
                // Closing now tries to start the updater, though the program folder holds only the
                // two settings files.
                EditorTests.Set(editor, "startUpdateProcedure", true);
                EditorTests.Call(editor, "ArticleEditor_FormClosing", editor, new FormClosingEventArgs(CloseReason.UserClosing, false));
                // Restored before the asserts, so a failing assert does not leave the folder
                // changed.
                MainController.programFolder = programFolder;
                Assert.True(ApplicationSettings.GetInstance().UpdateExists);
                Assert.True(ApplicationSettings.GetInstance().UpdateUpdaterExists);
            }
        }

        [Fact]
        public void UpdateUpdateInstallsTheUpdaterAndStartsIt()
        {
            using (Server server = new Server())
            {
                string folder = server.ProgramFolder();
                foreach (string file in new string[] { "updateupdate.exe", "update.exe", "DotNetZip.dll", "PredictiveTyperVersioning.dll" })
                {
                    File.Copy(Server.Bin + file, folder + file);
                }
                EditorTests.Process("mono", "\"" + folder + "updateupdate.exe\"");
                // notes.txt comes from the release's updater folder, so the new updater was
                // installed, and its tmp folder is gone.
                Assert.Equal("Updater 1.5", File.ReadAllText(folder + "notes.txt"));
                Assert.False(Directory.Exists(folder + "tmp"));

                // The update.exe it started installs the program's update, keeping updater 1.5.
                for (int i = 0; i < 200 && !File.Exists(folder + "news.txt"); i++)
                {
                    Thread.Sleep(100);
                }
                foreach (Process process in Process.GetProcesses())
                {
                    try
                    {
                        // Processes are found by the path in their /proc command line. Reading it
                        // fails for processes that have ended, and those errors are ignored.
                        if (File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(folder + "update.exe"))
                        {
                            process.Kill();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                Assert.True(File.Exists(folder + "news.txt"));
                // The update keeps the updater version 1.5 from the release.
                Assert.Equal(1.5, new Versions(folder + "version.settings").UpdaterVersion);

                // A file that cannot be copied (folders stand in its way) does not keep the folders
                // after it from being copied.
                string source = ModelTests.TempFolder() + "/", target = ModelTests.TempFolder() + "/";
                File.WriteAllText(source + "locked.txt", "a");
                // A folder named locked.txt in the target blocks copying the file of that name.
                Directory.CreateDirectory(target + "locked.txt/locked.txt");
                Directory.CreateDirectory(source + "b");
                File.WriteAllText(source + "b/next.txt", "b");
                // CopyAll reports false for the failed file but still copies the folder after it.
                Assert.False(frmUpdater.CopyAll(new DirectoryInfo(source), new DirectoryInfo(target), new string[0]));
                Assert.True(File.Exists(target + "b/next.txt"));
            }
        }

        [Fact]
        public void LanguagesAreListedAndDownloaded()
        {
            using (Server server = new Server())
            {
                MainController.GetInstance();
                string programFolder = MainController.programFolder;
                string commonDataFolder = MainController.commonDataFolder;
                MainController.programFolder = server.ProgramFolder();
                MainController.commonDataFolder = ModelTests.TempFolder() + "/";
                Directory.CreateDirectory(MainController.commonDataFolder + "models");
                try
                {
                    DownloadModelsForm form = new DownloadModelsForm();
                    form.Show();
                    ListView list = (ListView)EditorTests.Get(form, "lvModels");
                    // The server's Testish comes first, then English, the model in the default
                    // configuration.
                    Assert.Equal(new string[] { "Testish", "English" }, new string[] { list.Items[0].Text, list.Items[1].Text });
                    list.Items[0].Selected = true;
                    EditorTests.Call(form, "btnDownload_Click", null, EventArgs.Empty);

                    // Checked right after the click handler returns, so the download finishes
                    // within it.
                    Assert.Equal("Testish is installed.", ((Label)EditorTests.Get(form, "lblStatus")).Text);
                    Assert.True(File.Exists(MainController.commonDataFolder + "models/testish.lm"));
                    ApplicationConfiguration config = ApplicationConfiguration.GetInstance(MainController.commonDataFolder + "configuration.settings");
                    // The new model is written into configuration.settings in the common data
                    // folder with the server's version 1.5.
                    Assert.Equal(1.5, config.AvailableModels["Testish"].Version);
                    // The row's third column shows the installed version.
                    Assert.Equal("1.5", list.Items[0].SubItems[2].Text);
                }
                finally
                {
                    // Restored even when an assert fails, since the folders are static and shared
                    // by later tests.
                    MainController.programFolder = programFolder;
                    MainController.commonDataFolder = commonDataFolder;
                }
            }
        }
    }
}
