namespace PredictiveTyper.View
{
    partial class TextStatsForm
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblWords = new System.Windows.Forms.Label();
            this.lblCharacters = new System.Windows.Forms.Label();
            this.lblNoSpaces = new System.Windows.Forms.Label();
            this.lblPages = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(276, 20);
            this.lblTitle.Text = "";
            // 
            // lblWords
            // 
            this.lblWords.Location = new System.Drawing.Point(12, 40);
            this.lblWords.Name = "lblWords";
            this.lblWords.Size = new System.Drawing.Size(276, 20);
            this.lblWords.Text = "";
            // 
            // lblCharacters
            // 
            this.lblCharacters.Location = new System.Drawing.Point(12, 62);
            this.lblCharacters.Name = "lblCharacters";
            this.lblCharacters.Size = new System.Drawing.Size(276, 20);
            this.lblCharacters.Text = "";
            // 
            // lblNoSpaces
            // 
            this.lblNoSpaces.Location = new System.Drawing.Point(12, 84);
            this.lblNoSpaces.Name = "lblNoSpaces";
            this.lblNoSpaces.Size = new System.Drawing.Size(276, 20);
            this.lblNoSpaces.Text = "";
            // 
            // lblPages
            // 
            this.lblPages.Location = new System.Drawing.Point(12, 106);
            this.lblPages.Name = "lblPages";
            this.lblPages.Size = new System.Drawing.Size(276, 20);
            this.lblPages.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(213, 136);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // TextStatsForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(300, 170);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblWords);
            this.Controls.Add(this.lblCharacters);
            this.Controls.Add(this.lblNoSpaces);
            this.Controls.Add(this.lblPages);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TextStatsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text statistics";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblWords;
        private System.Windows.Forms.Label lblCharacters;
        private System.Windows.Forms.Label lblNoSpaces;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Button btnOk;
    }
}
