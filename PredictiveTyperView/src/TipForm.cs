/*
 * Shows one tip at a time from a fixed list. Each new form starts at a random tip, and Next tip
 * steps through the list in order, wrapping from the last tip back to the first.
 */
using System;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Help > Tips: one tip about the program at a time.
    /// </summary>
    public partial class TipForm : Form
    {
        /// <summary>
        /// Both the random start and the stepping use Tips.Length, so tips can be added or removed
        /// here with no other change.
        /// </summary>
        public static readonly string[] Tips =
        {
            "Type a word and a space: PredictiveTyper suggests the next word. Press Enter or the suggestion's number to insert it.",
            "Type the first letters of a word and PredictiveTyper offers the words that start with them.",
            "Finish a sentence with a period and a space, and PredictiveTyper learns the words you used.",
            "Press Tab after a snippet's key to replace the key with the snippet's text.",
            "Press Tab after a space to choose a snippet from the list.",
            "Right-click a word to remove it from the suggestions or to make a snippet of it.",
            "Click the page count in the bottom bar to see the number of words and characters.",
            "Hold Ctrl and turn the mouse wheel to zoom.",
            "Change the number of suggestions and the keys that insert them in Settings > General."
        };

        /// <summary>
        /// Index into Tips of the tip on show, kept in the range 0 to Tips.Length - 1.
        /// </summary>
        private int current;

        public TipForm()
        {
            InitializeComponent();
            // Next(n) returns 0 to n - 1, so the starting index is always valid; with the nine
            // tips here it is 0 to 8.
            current = new Random().Next(Tips.Length);
            lblTip.Text = Tips[current];
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Wraps around after the last tip: with nine tips, 8 becomes (8 + 1) % 9 = 0.
            current = (current + 1) % Tips.Length;
            lblTip.Text = Tips[current];
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
