namespace PredictiveTyper.Updater {
    partial class frmUpdater {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pbActionProgress = new System.Windows.Forms.ProgressBar();
            this.lblAction = new System.Windows.Forms.Label();
            this.timStart = new System.Windows.Forms.Timer(this.components);
            this.btnRetry = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pbActionProgress
            // 
            this.pbActionProgress.Location = new System.Drawing.Point(37, 59);
            this.pbActionProgress.Name = "pbActionProgress";
            this.pbActionProgress.Size = new System.Drawing.Size(564, 23);
            this.pbActionProgress.TabIndex = 3;
            // 
            // lblAction
            // 
            this.lblAction.AutoSize = true;
            this.lblAction.Location = new System.Drawing.Point(34, 32);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(0, 13);
            this.lblAction.TabIndex = 2;
            // 
            // timStart
            // 
            this.timStart.Tick += new System.EventHandler(this.timStart_Tick);
            // 
            // btnRetry
            // 
            this.btnRetry.Location = new System.Drawing.Point(526, 100);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(75, 23);
            this.btnRetry.TabIndex = 4;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Visible = false;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // frmUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 135);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.pbActionProgress);
            this.Controls.Add(this.lblAction);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "frmUpdater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PredictiveTyper Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdater_FormClosing);
            this.Load += new System.EventHandler(this.frmUpdater_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ProgressBar pbActionProgress;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.Timer timStart;
        private System.Windows.Forms.Button btnRetry;
    }
}
