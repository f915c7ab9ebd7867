/*
 * Builds a WordDictBase over dictionary.bin in the common data folder and shows its code for the
 * user to copy. It then closes with OK only once ApplayRegistration accepts the trimmed activation
 * code.
 */
using System;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Shows the installation code to send to the seller and applies the activation code.
    /// </summary>
    public partial class ActivateForm : Form
    {
        private WordDictBase wordDict;

        public ActivateForm()
        {
            InitializeComponent();
            wordDict = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            txtCode.Text = wordDict.code;
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            // An invalid code leaves DialogResult unset, so the dialog stays open and the user can
            // try again.
            if (!wordDict.ApplayRegistration(txtActivation.Text.Trim()))
            {
                MessageBox.Show("The activation code is not valid.", "Activation");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
