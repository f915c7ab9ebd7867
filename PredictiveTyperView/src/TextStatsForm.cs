/*
 * Fills the statistics dialog from a text and a page count that the caller passes in. The labels
 * start empty, so SetData must be called before the form is shown.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Word and character counts of the text or of the selection.
    /// </summary>
    public partial class TextStatsForm : Form
    {
        public TextStatsForm()
        {
            InitializeComponent();
        }

        public void SetData(string text, int pages, bool selection)
        {
            lblTitle.Text = selection ? "Statistics of the selection" : "Statistics of the document";
            // A word is a run of letters, digits, underscores or apostrophes, so "don't stop"
            // counts 2 and "e-mail" also counts 2.
            lblWords.Text = "Words: " + Regex.Matches(text, @"[\w']+").Count;
            // Only line breaks are dropped; spaces and tabs still count, so "a b\r\nc" becomes "a
            // bc" and gives 4.
            lblCharacters.Text = "Characters: " + text.Replace("\r", "").Replace("\n", "").Length;
            // \s removes every kind of whitespace, line breaks included, so "a b\r\nc" gives 3.
            lblNoSpaces.Text = "Characters without spaces: " + Regex.Replace(text, @"\s", "").Length;
            lblPages.Text = "Pages: " + pages;
        }
    }
}
