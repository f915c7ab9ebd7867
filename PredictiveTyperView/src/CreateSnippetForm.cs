/*
 * A dialog that starts with the given text, takes a key from the user and adds both to the shared
 * Snippets instance as a new Snippet whose third argument is false.
 */
using System;
using System.Windows.Forms;
using PredictiveTyper.Model;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Makes a snippet of the given text under a key the user types.
    /// </summary>
    public partial class CreateSnippetForm : Form
    {
        public CreateSnippetForm(string snippetText)
        {
            InitializeComponent();
            txtText.Text = snippetText;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The key is trimmed and lower-cased before the checks, so " Sig " is stored as "sig";
            // the text is kept exactly as typed.
            string key = txtKey.Text.Trim().ToLower();
            if (key == "" || txtText.Text == "")
            {
                MessageBox.Show("Please enter the snippet's key and text.", "Create snippet");
                return;
            }
            // A false result from AddSnippet is reported as a duplicate, and the dialog stays open
            // so another key can be tried.
            if (!Snippets.GetInstance().AddSnippet(new Snippet(key, txtText.Text, false)))
            {
                MessageBox.Show("This snippet already exists.", "Create snippet");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
