using System;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;

namespace PredictiveTyper.View
{
    /// <summary>
    /// The trial notice: Continue closes it with OK only while the trial runs; a valid product key
    /// closes it with OK too.
    /// </summary>
    public partial class TrialForm : Form
    {
        public TrialForm()
        {
            InitializeComponent();
            WordDictBase wordDict = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            if (wordDict.isReadyToUse() == 1)
            {
                lblDays.Text = "Days left in your 7-day trial: " + wordDict.WordCount();
            }
            else
            {
                lblDays.Text = "Your trial period has ended. Please enter a product key to continue.";
                btnContinue.Enabled = false;
            }
        }

        private void btnKey_Click(object sender, EventArgs e)
        {
            EnterProductKeyForm form = new EnterProductKeyForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
