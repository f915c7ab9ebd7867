using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PredictiveTyper.Model;

namespace PredictiveTyper.View
{
    /// <summary>
    /// The snippet list shown under the caret; it lists the snippets whose key starts with the
    /// typed filter.
    /// </summary>
    public class SnippetPanel : Panel
    {
        private ListBox list;
        private ACRichTextBox parentAcBox;

        public SnippetPanel()
        {
            this.Size = new Size(220, 110);
            this.Visible = false;
            this.BorderStyle = BorderStyle.FixedSingle;
            list = new ListBox();
            list.Dock = DockStyle.Fill;
            list.BorderStyle = BorderStyle.None;
            list.MouseClick += new MouseEventHandler(ItemClicked);
            this.Controls.Add(list);
        }

        public void SetParentAcBox(ACRichTextBox box)
        {
            parentAcBox = box;
        }

        public void ShowSnippets(string filter)
        {
            list.Items.Clear();
            Snippets snippets = Snippets.GetInstance();
            if (snippets != null)
            {
                foreach (KeyValuePair<string, List<Snippet>> pair in snippets.AllSnippets)
                {
                    if (pair.Key.StartsWith(filter.ToLower(), StringComparison.InvariantCulture))
                    {
                        foreach (Snippet snippet in pair.Value)
                        {
                            list.Items.Add(snippet);
                        }
                    }
                }
            }
            if (list.Items.Count > 0)
            {
                list.SelectedIndex = 0;
            }
        }

        public void MoveSelection(int step)
        {
            if (list.Items.Count > 0)
            {
                list.SelectedIndex = (list.SelectedIndex + step + list.Items.Count) % list.Items.Count;
            }
        }

        /// <summary>
        /// Empty when nothing is selected.
        /// </summary>
        public string GetSelectedSnippetText()
        {
            Snippet snippet = list.SelectedItem as Snippet;
            return snippet == null ? "" : snippet.Text;
        }

        /// <summary>
        /// Also true while a mouse button is down over the panel: mono raises the editor's Leave
        /// on a click into the list before the list has the focus.
        /// </summary>
        public bool HasFocus()
        {
            return this.ContainsFocus ||
                (MouseButtons != MouseButtons.None && this.ClientRectangle.Contains(this.PointToClient(MousePosition)));
        }

        /// <summary>
        /// Inserts the item under the mouse, whether or not the list has selected it yet.
        /// </summary>
        private void ItemClicked(object sender, MouseEventArgs e)
        {
            int index = list.IndexFromPoint(e.Location);
            if (index > -1)
            {
                list.SelectedIndex = index;
                parentAcBox.Focus();
                parentAcBox.InsertSelectedSnippet();
            }
        }
    }
}
