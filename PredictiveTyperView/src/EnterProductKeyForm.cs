/*
 * Checks the trimmed product key with CheckKey on a fresh WordDictBase over dictionary.bin. Only a
 * valid key is passed to ApplyProductKey and closes the dialog with OK; an invalid key keeps the
 * dialog open.
 */
using System;
using System.Windows.Forms;
using PredictiveTyper.Controller;
using PredictiveTyper.Model;

namespace PredictiveTyper.View
{
    public partial class EnterProductKeyForm : Form
    {
        public EnterProductKeyForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            WordDictBase wordDict = new WordDictBase(MainController.commonDataFolder + "dictionary.bin");
            if (!wordDict.CheckKey(txtKey.Text.Trim()))
            {
                MessageBox.Show("The product key is not valid.", "Product key");
                return;
            }
            wordDict.ApplyProductKey(txtKey.Text.Trim());
            DialogResult = DialogResult.OK;
        }
    }
}
