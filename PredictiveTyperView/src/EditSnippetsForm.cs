/*
 * Lists every snippet held by the shared Snippets instance, flattened from its key-to-list map.
 * The list is rebuilt after each add or delete so that it mirrors the store.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PredictiveTyper.Model;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Settings > Snippets: lists every snippet, adds and deletes them.
    /// </summary>
    public partial class EditSnippetsForm : Form
    {
        public EditSnippetsForm()
        {
            InitializeComponent();
            FillList();
        }

        private void FillList()
        {
            lstSnippets.Items.Clear();
            foreach (KeyValuePair<string, List<Snippet>> pair in Snippets.GetInstance().AllSnippets)
            {
                foreach (Snippet snippet in pair.Value)
                {
                    // The Snippet object itself is the list item, so the ListBox shows its
                    // ToString and btnDelete_Click gets the object back directly.
                    lstSnippets.Items.Add(snippet);
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Opens with empty text; the list is refilled whether the dialog was confirmed or
            // cancelled.
            new CreateSnippetForm("").ShowDialog();
            FillList();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Snippet snippet = lstSnippets.SelectedItem as Snippet;
            if (snippet != null)
            {
                Snippets.GetInstance().DeleteSnippet(snippet);
                FillList();
            }
        }
    }
}
