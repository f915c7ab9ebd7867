namespace PredictiveTyper.View
{
    partial class ActivateForm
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblActivation = new System.Windows.Forms.Label();
            this.txtActivation = new System.Windows.Forms.TextBox();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(376, 20);
            this.lblInfo.Text = "Send this installation code to the seller to get your activation code:";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(12, 32);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(376, 20);
            this.txtCode.ReadOnly = true;
            // 
            // lblActivation
            // 
            this.lblActivation.Location = new System.Drawing.Point(12, 68);
            this.lblActivation.Name = "lblActivation";
            this.lblActivation.Size = new System.Drawing.Size(100, 20);
            this.lblActivation.Text = "Activation code:";
            // 
            // txtActivation
            // 
            this.txtActivation.Location = new System.Drawing.Point(115, 65);
            this.txtActivation.Name = "txtActivation";
            this.txtActivation.Size = new System.Drawing.Size(273, 20);
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new System.Drawing.Point(232, 125);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(75, 23);
            this.btnActivate.Text = "Activate";
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(313, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ActivateForm
            // 
            this.AcceptButton = this.btnActivate;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblActivation);
            this.Controls.Add(this.txtActivation);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activate product";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblActivation;
        private System.Windows.Forms.TextBox txtActivation;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Button btnCancel;
    }
}
