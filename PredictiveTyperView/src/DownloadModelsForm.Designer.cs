namespace PredictiveTyper.View
{
    partial class DownloadModelsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvModels = new System.Windows.Forms.ListView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvModels
            // 
            this.lvModels.Location = new System.Drawing.Point(12, 12);
            this.lvModels.Name = "lvModels";
            this.lvModels.Size = new System.Drawing.Size(396, 180);
            this.lvModels.View = System.Windows.Forms.View.Details;
            this.lvModels.FullRowSelect = true;
            this.lvModels.MultiSelect = false;
            this.lvModels.Columns.Add("Language", 180);
            this.lvModels.Columns.Add("Available", 100);
            this.lvModels.Columns.Add("Installed", 100);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 203);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(230, 20);
            this.lblStatus.Text = "";
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(252, 200);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.Text = "Download";
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(333, 200);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // DownloadModelsForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 250);
            this.Controls.Add(this.lvModels);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadModelsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Languages";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView lvModels;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnClose;
    }
}
