namespace PredictiveTyper.View
{
    partial class ShareForm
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
            this.lblShare = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblShare
            // 
            this.lblShare.Location = new System.Drawing.Point(12, 20);
            this.lblShare.Name = "lblShare";
            this.lblShare.Size = new System.Drawing.Size(296, 40);
            this.lblShare.Text = "Tell your friends about PredictiveTyper.";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(233, 75);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // ShareForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(320, 110);
            this.Controls.Add(this.lblShare);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShareForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Share PredictiveTyper";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblShare;
        private System.Windows.Forms.Button btnOk;
    }
}
