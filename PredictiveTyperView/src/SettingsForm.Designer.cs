namespace PredictiveTyper.View
{
    partial class SettingsForm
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
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.chkBackup = new System.Windows.Forms.CheckBox();
            this.chkLearning = new System.Windows.Forms.CheckBox();
            this.chkHistory = new System.Windows.Forms.CheckBox();
            this.chkTips = new System.Windows.Forms.CheckBox();
            this.chkSpace = new System.Windows.Forms.CheckBox();
            this.chkPeriod = new System.Windows.Forms.CheckBox();
            this.chkComma = new System.Windows.Forms.CheckBox();
            this.chkEnter = new System.Windows.Forms.CheckBox();
            this.chkNumber = new System.Windows.Forms.CheckBox();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.grpComplete = new System.Windows.Forms.GroupBox();
            this.lblSuggestions = new System.Windows.Forms.Label();
            this.numSuggestions = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkAutoUpdate
            // 
            this.chkAutoUpdate.Location = new System.Drawing.Point(12, 20);
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.Size = new System.Drawing.Size(220, 22);
            this.chkAutoUpdate.Text = "Check for updates automatically";
            this.grpGeneral.Controls.Add(this.chkAutoUpdate);
            // 
            // chkBackup
            // 
            this.chkBackup.Location = new System.Drawing.Point(12, 44);
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.Size = new System.Drawing.Size(220, 22);
            this.chkBackup.Text = "Make backup copies";
            this.grpGeneral.Controls.Add(this.chkBackup);
            // 
            // chkLearning
            // 
            this.chkLearning.Location = new System.Drawing.Point(12, 68);
            this.chkLearning.Name = "chkLearning";
            this.chkLearning.Size = new System.Drawing.Size(220, 22);
            this.chkLearning.Text = "Learn from my writing";
            this.grpGeneral.Controls.Add(this.chkLearning);
            // 
            // chkHistory
            // 
            this.chkHistory.Location = new System.Drawing.Point(12, 92);
            this.chkHistory.Name = "chkHistory";
            this.chkHistory.Size = new System.Drawing.Size(220, 22);
            this.chkHistory.Text = "Remember recent documents";
            this.grpGeneral.Controls.Add(this.chkHistory);
            // 
            // chkTips
            // 
            this.chkTips.Location = new System.Drawing.Point(12, 116);
            this.chkTips.Name = "chkTips";
            this.chkTips.Size = new System.Drawing.Size(220, 22);
            this.chkTips.Text = "Show tips";
            this.grpGeneral.Controls.Add(this.chkTips);
            // 
            // chkSpace
            // 
            this.chkSpace.Location = new System.Drawing.Point(12, 20);
            this.chkSpace.Name = "chkSpace";
            this.chkSpace.Size = new System.Drawing.Size(220, 22);
            this.chkSpace.Text = "Space";
            this.grpComplete.Controls.Add(this.chkSpace);
            // 
            // chkPeriod
            // 
            this.chkPeriod.Location = new System.Drawing.Point(12, 44);
            this.chkPeriod.Name = "chkPeriod";
            this.chkPeriod.Size = new System.Drawing.Size(220, 22);
            this.chkPeriod.Text = "Period";
            this.grpComplete.Controls.Add(this.chkPeriod);
            // 
            // chkComma
            // 
            this.chkComma.Location = new System.Drawing.Point(12, 68);
            this.chkComma.Name = "chkComma";
            this.chkComma.Size = new System.Drawing.Size(220, 22);
            this.chkComma.Text = "Comma";
            this.grpComplete.Controls.Add(this.chkComma);
            // 
            // chkEnter
            // 
            this.chkEnter.Location = new System.Drawing.Point(12, 92);
            this.chkEnter.Name = "chkEnter";
            this.chkEnter.Size = new System.Drawing.Size(220, 22);
            this.chkEnter.Text = "Enter";
            this.grpComplete.Controls.Add(this.chkEnter);
            // 
            // chkNumber
            // 
            this.chkNumber.Location = new System.Drawing.Point(12, 116);
            this.chkNumber.Name = "chkNumber";
            this.chkNumber.Size = new System.Drawing.Size(220, 22);
            this.chkNumber.Text = "Number keys 1-5";
            this.grpComplete.Controls.Add(this.chkNumber);
            // 
            // lblSuggestions
            // 
            this.lblSuggestions.Location = new System.Drawing.Point(12, 142);
            this.lblSuggestions.Name = "lblSuggestions";
            this.lblSuggestions.Size = new System.Drawing.Size(150, 20);
            this.lblSuggestions.Text = "Number of suggestions:";
            this.grpGeneral.Controls.Add(this.lblSuggestions);
            // 
            // numSuggestions
            // 
            this.numSuggestions.Location = new System.Drawing.Point(170, 140);
            this.numSuggestions.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numSuggestions.Name = "numSuggestions";
            this.numSuggestions.Size = new System.Drawing.Size(50, 20);
            this.grpGeneral.Controls.Add(this.numSuggestions);
            // 
            // grpGeneral
            // 
            this.grpGeneral.Location = new System.Drawing.Point(12, 12);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(240, 175);
            this.grpGeneral.Text = "General";
            // 
            // grpComplete
            // 
            this.grpComplete.Location = new System.Drawing.Point(262, 12);
            this.grpComplete.Name = "grpComplete";
            this.grpComplete.Size = new System.Drawing.Size(240, 175);
            this.grpComplete.Text = "Insert the suggestion with";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(346, 198);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(427, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(514, 232);
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.grpComplete);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkAutoUpdate;
        private System.Windows.Forms.CheckBox chkBackup;
        private System.Windows.Forms.CheckBox chkLearning;
        private System.Windows.Forms.CheckBox chkHistory;
        private System.Windows.Forms.CheckBox chkTips;
        private System.Windows.Forms.CheckBox chkSpace;
        private System.Windows.Forms.CheckBox chkPeriod;
        private System.Windows.Forms.CheckBox chkComma;
        private System.Windows.Forms.CheckBox chkEnter;
        private System.Windows.Forms.CheckBox chkNumber;
        private System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.GroupBox grpComplete;
        private System.Windows.Forms.Label lblSuggestions;
        private System.Windows.Forms.NumericUpDown numSuggestions;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
