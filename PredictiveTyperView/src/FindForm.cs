using System;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Edit > Find: finds, replaces and counts in the editor's text.
    /// </summary>
    public partial class FindForm : Form
    {
        private ACRichTextBox editor;

        public FindForm(ACRichTextBox editor)
        {
            InitializeComponent();
            this.editor = editor;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            editor.FindNext(txtFind.Text, true, chkMatchCase.Checked);
        }

        private void btnFindPrevious_Click(object sender, EventArgs e)
        {
            editor.FindNext(txtFind.Text, false, chkMatchCase.Checked);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            editor.ReplaceNext(txtFind.Text, txtReplace.Text, true, chkMatchCase.Checked);
        }

        /// <summary>
        /// Replace all and Count read the search text as a regular expression: one that is not
        /// valid, such as "(", is told in the result line.
        /// </summary>
        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            try
            {
                lblResult.Text = editor.ReplaceAll(txtFind.Text, txtReplace.Text, true, chkMatchCase.Checked) + " replaced.";
            }
            catch (ArgumentException)
            {
                lblResult.Text = "Not a valid search pattern.";
            }
        }

        private void btnCount_Click(object sender, EventArgs e)
        {
            try
            {
                lblResult.Text = editor.CountText(txtFind.Text, chkMatchCase.Checked) + " found.";
            }
            catch (ArgumentException)
            {
                lblResult.Text = "Not a valid search pattern.";
            }
        }
    }
}
