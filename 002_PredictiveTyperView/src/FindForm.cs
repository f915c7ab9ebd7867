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

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            lblResult.Text = editor.ReplaceAll(txtFind.Text, txtReplace.Text, true, chkMatchCase.Checked) + " replaced.";
        }

        private void btnCount_Click(object sender, EventArgs e)
        {
            lblResult.Text = editor.CountText(txtFind.Text, chkMatchCase.Checked) + " found.";
        }
    }
}
