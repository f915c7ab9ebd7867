/*
 * Lists the .backup files in the user data folder whose embedded process id matches no running
 * process of this program. The user can open one in the ArticleEditor passed in or delete it. Each
 * entry shows the file name followed by its last write time, and SelectedFile cuts the name back
 * out to build the path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PredictiveTyper.Controller;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Edit > File recovery: the backups left by instances that are no longer running.
    /// </summary>
    public partial class FileRecoveryForm : Form
    {
        private ArticleEditor editor;

        public FileRecoveryForm(ArticleEditor editor)
        {
            InitializeComponent();
            this.editor = editor;
            FillList();
        }

        private void FillList()
        {
            lstBackups.Items.Clear();
            // Collects the ids of every process with this process's name, including this process
            // itself.
            List<string> running = new List<string>();
            string name = Process.GetCurrentProcess().ProcessName;
            foreach (Process process in Process.GetProcesses())
            {
                if (process.ProcessName == name)
                {
                    running.Add(process.Id.ToString());
                }
            }
            foreach (FileInfo fi in new DirectoryInfo(MainController.userDataFolder).GetFiles("*.backup"))
            {
                // The name, with ".backup" removed, is split on '_' and needs at least four parts;
                // index 2 is compared as the process id. For example, "doc_x_1234_1.backup" is
                // listed only if no process 1234 of this program is running.
                string[] split = fi.Name.Replace(".backup", "").Split('_');
                if (split.Length > 3 && !running.Contains(split[2]))
                {
                    lstBackups.Items.Add(fi.Name + "  (" + fi.LastWriteTime + ")");
                }
            }
        }

        private string SelectedFile()
        {
            if (lstBackups.SelectedIndex < 0)
            {
                return null;
            }
            string item = (string)lstBackups.SelectedItem;
            // Cuts at the two spaces before "(", which matches the entry format written by
            // FillList.
            return MainController.userDataFolder + item.Substring(0, item.IndexOf("  ("));
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            string file = SelectedFile();
            // The backup is deleted and the form closed only when OpenRecoverd reports success.
            if (file != null && editor.OpenRecoverd(file))
            {
                File.Delete(file);
                Close();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string file = SelectedFile();
            if (file != null)
            {
                File.Delete(file);
                FillList();
            }
        }
    }
}
