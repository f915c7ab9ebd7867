/*
 * Fetches the model list from the first UpdateSettings.ModelUrlS address that answers and merges
 * it with the models recorded in ApplicationConfiguration. On Download it pulls the chosen model's
 * zip from that same address, extracts its .lm into the common models folder and records the model
 * in the configuration file. modelUrl carries the answering address from FillList to
 * btnDownload_Click. FillList runs again after each install, which refreshes the Installed column.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Ionic.Zip;
using PredictiveTyper.Controller;
using PredictiveTyper.Util;
using PredictiveTyper.Versioning;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Settings > Languages: the models the update server offers beside the installed ones. The
    /// server lists one "name#file#version" a line at a ModelUrlS address and sends a zip of a
    /// model's .lm for "?model=file".
    /// </summary>
    public partial class DownloadModelsForm : Form
    {
        /// <summary>
        /// FillList sets this to the address whose list download succeeded; it is left unchanged
        /// when no address answers.
        /// </summary>
        private string modelUrl;

        public DownloadModelsForm()
        {
            InitializeComponent();
            FillList();
        }

        private string ConfigurationFile
        {
            get { return MainController.commonDataFolder + "configuration.settings"; }
        }

        private void FillList()
        {
            lvModels.Items.Clear();
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance(ConfigurationFile);
            UpdateSettings settings = new UpdateSettings(MainController.programFolder + "updatesettings.settings");
            string list = null;
            // Addresses are tried in order; a failing one is skipped without a message, and the
            // first success ends the loop.
            foreach (string url in settings.ModelUrlS)
            {
                try
                {
                    list = new WebClient().DownloadString(url);
                    modelUrl = url;
                    break;
                }
                catch (Exception)
                {
                }
            }
            if (list == null)
            {
                lblStatus.Text = "Cannot reach the remote server.";
                list = "";
            }
            // Each non-empty line is split on '#': parts[0] is the shown name, parts[1] the file
            // name and parts[2] the Available version. For example, "English#en#1.2" shows as
            // English with 1.2 available, and the whole array is kept in Tag for the download.
            foreach (string line in list.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('#');
                ListViewItem item = new ListViewItem(new string[] { parts[0], parts[2], "" });
                item.Tag = parts;
                // The Installed column is filled from the configuration when the names match
                // exactly, using the invariant culture to print the version.
                if (config.AvailableModels.ContainsKey(parts[0]))
                {
                    item.SubItems[2].Text = config.AvailableModels[parts[0]].Version.ToString(CultureInfo.InvariantCulture);
                }
                lvModels.Items.Add(item);
            }
            // Installed models that the server did not list are added with an empty Available
            // column and no Tag, so btnDownload_Click ignores them.
            foreach (ApplicationConfiguration.ModelDescriptor model in config.AvailableModels.Values)
            {
                if (lvModels.FindItemWithText(model.Name) == null)
                {
                    lvModels.Items.Add(new ListViewItem(new string[] { model.Name, "", model.Version.ToString(CultureInfo.InvariantCulture) }));
                }
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is selected or the selected row is a local-only entry with
            // a null Tag.
            if (lvModels.SelectedItems.Count == 0 || lvModels.SelectedItems[0].Tag == null)
            {
                return;
            }
            string[] parts = (string[])lvModels.SelectedItems[0].Tag;
            string zipFile = Path.GetTempFileName();
            try
            {
                Cursor = Cursors.WaitCursor;
                // The request is modelUrl + "?model=" + the escaped file name. The zip must
                // contain an entry named file + ".lm", which overwrites any copy already in the
                // models folder.
                new WebClient().DownloadFile(modelUrl + "?model=" + Uri.EscapeDataString(parts[1]), zipFile);
                using (ZipFile zip = ZipFile.Read(zipFile))
                {
                    zip[parts[1] + ".lm"].Extract(MainController.commonDataFolder + @"models\", ExtractExistingFileAction.OverwriteSilently);
                }
                ApplicationConfiguration config = ApplicationConfiguration.GetInstance(ConfigurationFile);
                // The version is parsed with the invariant culture, so "1.2" reads as 1.2 in any
                // locale. The entry is keyed by the shown name, so it replaces an older install of
                // the same model.
                config.AvailableModels[parts[0]] = new ApplicationConfiguration.ModelDescriptor(parts[0], parts[1], Convert.ToDouble(parts[2], CultureInfo.InvariantCulture));
                config.Serialize(ConfigurationFile);
                lblStatus.Text = parts[0] + " is installed.";
                FillList();
            }
            catch (Exception)
            {
                // Network, zip and parse failures all end here with one message; the configuration
                // is saved only when every earlier step succeeded.
                lblStatus.Text = "Download failed.";
            }
            finally
            {
                Cursor = Cursors.Default;
                // Runs on success and on failure, so the temporary zip is removed either way.
                File.Delete(zipFile);
            }
        }
    }
}
