namespace PredictiveTyper.View
{
    partial class EditSnippetsForm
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
            this.lstSnippets = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstSnippets
            // 
            this.lstSnippets.Location = new System.Drawing.Point(12, 12);
            this.lstSnippets.Name = "lstSnippets";
            this.lstSnippets.Size = new System.Drawing.Size(396, 160);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(333, 178);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblKey
            // 
            this.lblKey.Location = new System.Drawing.Point(12, 215);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(60, 20);
            this.lblKey.Text = "Key:";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(80, 212);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(328, 20);
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(12, 242);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(60, 20);
            this.lblText.Text = "Text:";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(80, 239);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(328, 50);
            this.txtText.Multiline = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(252, 297);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(333, 297);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // EditSnippetsForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 330);
            this.Controls.Add(this.lstSnippets);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditSnippetsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Snippets";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lstSnippets;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnClose;
    }
}
