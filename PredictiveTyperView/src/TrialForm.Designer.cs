namespace PredictiveTyper.View
{
    partial class TrialForm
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
            this.lblDays = new System.Windows.Forms.Label();
            this.btnKey = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDays
            // 
            this.lblDays.Location = new System.Drawing.Point(12, 15);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(336, 50);
            this.lblDays.Text = "";
            // 
            // btnKey
            // 
            this.btnKey.Location = new System.Drawing.Point(112, 85);
            this.btnKey.Name = "btnKey";
            this.btnKey.Size = new System.Drawing.Size(130, 23);
            this.btnKey.Text = "Enter product key";
            this.btnKey.Click += new System.EventHandler(this.btnKey_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(248, 85);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(100, 23);
            this.btnContinue.Text = "Continue";
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // TrialForm
            // 
            this.AcceptButton = this.btnContinue;
            this.ClientSize = new System.Drawing.Size(360, 120);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.btnKey);
            this.Controls.Add(this.btnContinue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PredictiveTyper trial";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.Button btnKey;
        private System.Windows.Forms.Button btnContinue;
    }
}
