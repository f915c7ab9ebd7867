/*
 * Updates the installed program in this executable's folder. It reads a remote version number,
 * downloads a zip of new files when that number exceeds the local one, backs up the folder,
 * extracts and copies the files over it, and restores the backup on failure. Work starts on a
 * one-shot timer tick and moves through asynchronous web callbacks that return to the UI thread
 * with Invoke. The shared fields currentUrl, programFolder and canClose link the steps, and
 * canClose blocks closing the window while files change. A backup folder left at startup is
 * treated as an interrupted install and rolled back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PredictiveTyper.Versioning;
using System.Net;
using Ionic.Zip;
using System.Diagnostics;
using System.Globalization;

namespace PredictiveTyper.Updater {
    public partial class frmUpdater : Form {
        private delegate void callIntMethod(int arg);
        private delegate void callVoidMethod();
        /// <summary>
        /// Built from updatesettings.settings in the program folder; supplies the version-check URL
        /// list and the download URL list.
        /// </summary>
        private UpdateSettings updaterSettings;
        /// <summary>
        /// Built from version.settings; its ProgramVersion is compared with the remote version and,
        /// after a successful install, overwritten with newVersion and saved back to the same file.
        /// </summary>
        private Versions PTVersion;
        /// <summary>
        /// Set on the timer tick to the base directory with exactly one trailing backslash, so
        /// plain concatenation such as programFolder + "tmp\\" forms valid paths.
        /// </summary>
        private string programFolder;
        /// <summary>
        /// Read by FormClosing; while false the window cannot be closed, so each exit path sets it
        /// true before calling Close.
        /// </summary>
        private bool canClose = true;
        private string programName = "PredictiveTyper.exe";
        private string processName = "PredictiveTyper";
        /// <summary>
        /// Index into whichever URL list is active: CheckVersionUrls while checking, then
        /// UpdateUrlS after being reset to 0 for the download. Each failure moves it to the next
        /// entry.
        /// </summary>
        private int currentUrl;
        /// <summary>
        /// Remote version found by the check; stays 0 unless a higher version than the local one is
        /// seen.
        /// </summary>
        private double newVersion = 0;

        public frmUpdater() {
            InitializeComponent();
        }

        private void frmUpdater_Load(object sender, EventArgs e){
            // Starting the work from a timer tick lets the form finish loading before the first
            // dialogs and network calls.
            timStart.Enabled = true;
            BringToFront();
        }

        /// <summary>
        /// Requests the version text from the URL at currentUrl, and FinishWebRequest handles the
        /// reply. An exception thrown while starting the request ends the updater without trying
        /// another URL.
        /// </summary>
        private void CheckUpdateExists() {
            lblAction.Text = "Checking for updates...";
            pbActionProgress.Style = ProgressBarStyle.Marquee;
            pbActionProgress.MarqueeAnimationSpeed = 5;
            try {
                NetUtil.GetUrlContent(updaterSettings.CheckVersionUrls[currentUrl],FinishWebRequest);
            } catch (Exception) {
                MessageBox.Show("Cannot reach the remote server. Please check your Internet connection and firewall settings, or try again later.", "Connection problem");
                RemoveTempFiles();
                canClose = true;
                Close();
            }
        }

        /// <summary>
        /// Runs as the completion callback of the web request, so the form changes it triggers go
        /// through Invoke. The reply is split on '#' and only the first part is read, parsed with
        /// the invariant culture, so "1.5#notes" yields 1.5 under any locale. If 1.5 is higher than
        /// the local version the update starts; otherwise the updater ends.
        /// </summary>
        private void FinishWebRequest(IAsyncResult result) {
            try {
                string text;
                using (HttpWebResponse response = (result.AsyncState as HttpWebRequest).EndGetResponse(result) as HttpWebResponse)
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) {
                    text = reader.ReadToEnd();
                }
                string[] strings = text.Split('#');
                double versionAvailable = Convert.ToDouble(strings[0], CultureInfo.InvariantCulture);
                if (versionAvailable > PTVersion.ProgramVersion){
                    newVersion = versionAvailable;
                    // Reset because the same index is reused for the download URL list, which is
                    // tried from its first entry.
                    currentUrl = 0;
                    this.Invoke(new callVoidMethod(UpdateProgram));
                }
                else {
                    this.Invoke(new callVoidMethod(EndWitouthUpdate));
                }
            }
            catch (Exception){
                // Any failure here, including an unparsable version string, moves to the next
                // check URL. With three URLs, failures at index 0 and 1 retry at 1 and 2, and a
                // failure at 2 reports the problem and closes.
                if (currentUrl < updaterSettings.CheckVersionUrls.Count - 1){
                    currentUrl++;
                    this.Invoke(new callVoidMethod(CheckUpdateExists));
                }
                else{
                    MessageBox.Show("Cannot reach the remote server. Please check your Internet connection and firewall settings, or try again later.", "Connection problem");
                    RemoveTempFiles();
                    canClose = true;
                    this.Invoke(new callVoidMethod(Close));
                }
            }
        }

        private void EndWitouthUpdate() {
            pbActionProgress.Style = ProgressBarStyle.Continuous;
            pbActionProgress.Maximum = 100;
            pbActionProgress.Value = 100;
            lblAction.Text = "Nothing to update.";
            // Offers to launch the installed program even when no update was needed.
            if (MessageBox.Show("You have newest version, nothing to update. Would you like to run PredictiveTyper?","Nothing to update",MessageBoxButtons.YesNo)==DialogResult.Yes) {
                Process.Start(programFolder + programName,"");
            }
            canClose = true;
            Close();
        }

        /// <summary>
        /// Called for the first download and again for each fallback URL, and MakeTmpFolder first
        /// wipes tmp and backup so each attempt starts clean. canClose is cleared so the window
        /// stays open through download and install.
        /// </summary>
        private void UpdateProgram() {
            MakeTmpFolder();
            canClose = false;
            pbActionProgress.Style = ProgressBarStyle.Continuous;
            pbActionProgress.Maximum = 100;
            pbActionProgress.Value = 0;
            lblAction.Text = "Downloading files...";
            try {
                // The template's #type# placeholder becomes "application" and #from# becomes the
                // local version in invariant form, so version 1.2 turns "u?t=#type#&v=#from#" into
                // "u?t=application&v=1.2". The file goes to tmp\files.zip, with Completed and
                // ProgressChanged passed as the callbacks for outcome and progress.
                NetUtil.downloadFile(updaterSettings.UpdateUrlS[currentUrl].Replace("#type#","application").Replace("#from#",PTVersion.ProgramVersion.ToString(CultureInfo.InvariantCulture)),programFolder+"tmp\\files.zip",Completed,ProgressChanged);
            } catch (Exception) {
                MessageBox.Show("Download failed. Update cannot be completed.","Update failed",MessageBoxButtons.OK);
                canClose = true;
                RemoveTempFiles();
                this.Invoke(new callVoidMethod(Close));
            }
        }

        /// <summary>
        /// Percentages from 0 to 100 fit the Maximum of 100 set in UpdateProgram.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            pbActionProgress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// A failed download tries the next update URL through UpdateProgram until the list runs
        /// out. A finished one hands control to Install on the UI thread.
        /// </summary>
        private void Completed(object sender, AsyncCompletedEventArgs e) {
            if (e.Error != null) {
                if (currentUrl < updaterSettings.UpdateUrlS.Count - 1) {
                    currentUrl++;
                    this.Invoke(new callVoidMethod(UpdateProgram));
                }
                else {
                    MessageBox.Show("Download failed. Update cannot be completed.", "Update failed", MessageBoxButtons.OK);
                    canClose = true;
                    RemoveTempFiles();
                    this.Invoke(new callVoidMethod(Close));
                }
            }
            else {
                lblAction.Text = "Download completed. Extracting and installing files...";
                pbActionProgress.Style = ProgressBarStyle.Marquee;
                this.Invoke(new callVoidMethod(Install));
            }
        }

        /// <summary>
        /// Order matters here. The backup is made before any file is overwritten so
        /// RollBackInstallation has something to restore, and the version file is written only
        /// after every file was copied. A false result from CopyAll is turned into an exception, so
        /// partial copies also end in a rollback.
        /// </summary>
        public void Install() {
            try {
                if (!MakeBackup()) {
                    // MakeBackup has already reported the failure and closed the form.
                    return;
                }
                using (ZipFile zip = ZipFile.Read(programFolder + "tmp\\files.zip")) {
                    ExtractWithinFolder(zip, programFolder + "tmp\\");
                }
                DirectoryInfo source = new DirectoryInfo(programFolder + "tmp\\");
                DirectoryInfo target = new DirectoryInfo(programFolder);
                // files.zip is excluded so the downloaded archive itself is not copied into the
                // program folder.
                bool copyResult = CopyAll(source, target, new string[] { programFolder+"tmp\\files.zip" });
                if (!copyResult){
                    throw new Exception("Cannot copy all files.");
                }
                // Removing the backup here also keeps the next start from treating this run as
                // interrupted.
                RemoveTempFiles();
                PTVersion.ProgramVersion = newVersion;
                PTVersion.Serialize(programFolder + "version.settings");
                EndSuccessful();
            }
            catch (Exception) {
                RollBackInstallation();
                EndRollback();
            }
            canClose = true;
        }

        /// <summary>
        /// Checks every entry before extracting anything, and extracts nothing if any entry's
        /// resolved path falls outside the folder. For example, an entry named ..\x.dll under
        /// C:\App\tmp\ resolves to C:\App\x.dll and throws IOException.
        /// </summary>
        public static void ExtractWithinFolder(ZipFile zip, string folder) {
            string baseFolder = Path.GetFullPath(folder);
            foreach (ZipEntry entry in zip) {
                string destination = Path.GetFullPath(Path.Combine(baseFolder, entry.FileName));
                if (!destination.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase)) {
                    throw new IOException("Archive entry is outside the extraction folder.");
                }
            }
            zip.ExtractAll(folder);
        }

        /// <summary>
        /// Ending after a successful install: fills the bar, offers to start the program, then
        /// allows and performs the close whatever the answer.
        /// </summary>
        private void EndSuccessful() {
            pbActionProgress.Style = ProgressBarStyle.Continuous;
            pbActionProgress.Maximum = 100;
            pbActionProgress.Value = 100;
            lblAction.Text = "Update completed.";
            if (MessageBox.Show("Update completed. Would you like to run PredictiveTyper?", "Sucess", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                Process.Start(programFolder + programName, "");
                canClose = true;
                Close();
            }
            else {
                canClose = true;
                Close();
            }
        }

        /// <summary>
        /// Same ending as EndSuccessful but after a rollback; it runs whether or not the restore
        /// copy threw.
        /// </summary>
        private void EndRollback() {
            pbActionProgress.Style = ProgressBarStyle.Continuous;
            pbActionProgress.Maximum = 100;
            pbActionProgress.Value = 100;
            lblAction.Text = "Roll back succeeded.";
            if (MessageBox.Show("Roll back operation is completed. Would you like to run PredictiveTyper?", "Sucess", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                Process.Start(programFolder + programName, "");
                canClose = true;
                Close();
            }
            else {
                canClose = true;
                Close();
            }
        }

        /// <summary>
        /// Copies everything in backup back over the program folder with nothing omitted, then
        /// deletes tmp and backup. Only an exception from CopyAll is reported as a failed rollback.
        /// </summary>
        public void RollBackInstallation() {
            canClose = false;
            MessageBox.Show("Update failed. Installer will try to roll back update installation.","Update failed",MessageBoxButtons.OK);
            try {
                CopyAll(new DirectoryInfo(programFolder + "backup\\"),new DirectoryInfo(programFolder),new string[]{});
                lblAction.Text = "Rolling back action sucedded.";
            }
            catch (Exception){
                MessageBox.Show("Rolling back action failed. Application may not work properly.", "Roll back failed.");
            }
            RemoveTempFiles();
            canClose = true;
        }

        /// <summary>
        /// Deletes both working folders recursively and skips any that are missing, so it can be
        /// called repeatedly.
        /// </summary>
        public void RemoveTempFiles(){
            DirectoryInfo target = new DirectoryInfo(programFolder+"tmp\\");
            if (target.Exists){
                target.Delete(true);
            }
            target = new DirectoryInfo(programFolder + "backup\\");
            if (target.Exists) {
                target.Delete(true);
            }
        }

        /// <summary>
        /// Leaves an empty tmp folder and no backup folder.
        /// </summary>
        public void MakeTmpFolder() {
            RemoveTempFiles();
            DirectoryInfo target = new DirectoryInfo(programFolder);
            Directory.CreateDirectory(target.FullName + "tmp\\");
        }

        /// <summary>
        /// Copies the whole program folder into backup, omitting the backup and tmp folders
        /// themselves. Their paths are trimmed of the trailing backslash to match how CopyAll
        /// compares paths. If anything throws, it closes the form and returns false.
        /// </summary>
        public bool MakeBackup() {
            try{
                DirectoryInfo newTarget = new DirectoryInfo(programFolder);
                Directory.CreateDirectory(newTarget.FullName + "backup\\");
                DirectoryInfo source = newTarget;
                DirectoryInfo target = new DirectoryInfo(newTarget.FullName + "backup\\");
                CopyAll(source, target, new string[] { (newTarget.FullName + "backup\\").TrimEnd('\\'),(newTarget.FullName + "tmp\\").TrimEnd('\\') });
                return true;
            }
            catch (Exception){
                MessageBox.Show("Updater cannot make backup copy. Update is aborted.", "Update failed", MessageBoxButtons.OK);
                canClose = true;
                this.Invoke(new callVoidMethod(Close));
                return false;
            }
        }

        /// <summary>
        /// Recursively copies files and subfolders from source into target, overwriting existing
        /// files. Any entry whose full path, without a trailing backslash, appears in omitt is
        /// skipped along with its contents. A file that fails to copy only sets the result to
        /// false, so the rest are still copied; exceptions from listing folders propagate.
        /// </summary>
        public static bool CopyAll(DirectoryInfo source, DirectoryInfo target,string[] omitt) {
            bool result = true;
            if (!Directory.Exists(target.FullName)) {
                Directory.CreateDirectory(target.FullName);
            }
            foreach (FileInfo fi in source.GetFiles()) {
                if (!omitt.Contains(fi.FullName.TrimEnd('\\'))) {
                    try {
                        fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
                    }
                    catch (Exception){
                        result = false;
                    }
                }
            }
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories()) {
                if (!omitt.Contains(diSourceSubDir.FullName.TrimEnd('\\'))) {
                    DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                    // The recursive call comes first in the && so it still runs when result is
                    // already false.
                    result = CopyAll(diSourceSubDir, nextTargetSubDir, omitt) && result;
                }
            }
            return result;
        }

        /// <summary>
        /// Disabling the timer first makes this start-up work run once.
        /// </summary>
        private void timStart_Tick(object sender,EventArgs e){
            timStart.Enabled = false;
            programFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + "\\";
            DirectoryInfo target = new DirectoryInfo(programFolder+"backup\\");
            // Every path that finishes deletes backup, so finding it means cleanup did not run
            // after an earlier backup; its files are restored instead of checking for updates.
            if (target.Exists){
                try{
                    RollBackInstallation();
                    EndRollback();
                }
                catch (Exception){
                    MessageBox.Show("Roll back operation failed.","Operation failed.");
                    canClose = true;
                    Close();
                }
                return;
            }
            try{
                // Clears any leftover tmp folder; backup is already known to be absent at this
                // point.
                RemoveTempFiles();
                
                DirectoryInfo newTarget = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                if (!newTarget.Exists){
                    throw new Exception("Folder not exists");
                }
                programFolder = newTarget.FullName.TrimEnd('\\') + "\\"; 
                
            }
            catch (Exception){
                MessageBox.Show("Could not locate program folder. Application must be closed.","Application configuration error");
                Application.Exit();
            }
            // Both settings files are read only after programFolder is final.
            updaterSettings = new UpdateSettings(programFolder + "updatesettings.settings");
            PTVersion = new Versions(programFolder + "version.settings");
            BeginUpdateProcess();
        }

        /// <summary>
        /// Stops while any process named PredictiveTyper is running, since the install copies over
        /// the program folder. The Retry button re-enters here once the user has closed them.
        /// </summary>
        private void BeginUpdateProcess() {
            foreach (Process process in Process.GetProcesses()){
                if (process.ProcessName == processName){
                    btnRetry.Visible = true;
                    MessageBox.Show("Please close all opened PredictiveTyper instances, and click \"Retry\".");
                    return;
                }
            }
            CheckUpdateExists();
        }

        private void frmUpdater_FormClosing(object sender,FormClosingEventArgs e){
            if (!canClose){
                e.Cancel = true;
            }
        }

        private void btnRetry_Click(object sender, EventArgs e) {
            // Hidden again so the button shows only while the running-program check is failing.
            btnRetry.Visible = false;
            BeginUpdateProcess();
        }
   }
}
