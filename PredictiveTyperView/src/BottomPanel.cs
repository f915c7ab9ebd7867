/*
 * A status strip that builds its labels, suggestions check box and zoom buttons in code and keeps
 * the zoom controls pinned to the right edge on each resize. It reports changes through two public
 * delegate fields rather than events. The owner sets the language text with StartModelLoading and
 * then ModelLoaded, and sets the page label with UpdatePages. Clicks on the language and page
 * labels go straight to the ArticleEditor form that hosts the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// The status bar: the language (click: language selector), the pages (click: text
    /// statistics), the suggestions switch and the zoom.
    /// </summary>
    public class BottomPanel : Panel
    {
        public delegate void SuggestionsStateChanged(bool enabled);
        public SuggestionsStateChanged OnSuggestionsStateChanged;

        public delegate void ZoomChanged(int percent);
        public ZoomChanged OnZoomChanged;

        /// <summary>
        /// These are the percentages a zoom index can select; zoomIndex starts at 2, which is 100%
        /// and matches lblZoom's initial text.
        /// </summary>
        private static int[] zoomSteps = { 50, 75, 100, 125, 150, 200, 300 };

        private Label lblLanguage;
        private Label lblPages;
        private CheckBox chkSuggestions;
        private Button btnZoomOut;
        private Label lblZoom;
        private Button btnZoomIn;
        /// <summary>
        /// Holds the name from StartModelLoading so that ModelLoaded can show it again without
        /// being passed it.
        /// </summary>
        private string languageName = "";
        private int zoomIndex = 2;

        public BottomPanel()
        {
            this.BackColor = Color.FromArgb(218, 224, 229);

            lblLanguage = new Label();
            lblLanguage.AutoSize = true;
            lblLanguage.Location = new Point(5, 4);
            lblLanguage.Cursor = Cursors.Hand;
            lblLanguage.Click += new EventHandler(LanguageClicked);

            lblPages = new Label();
            lblPages.AutoSize = true;
            lblPages.Location = new Point(170, 4);
            lblPages.Cursor = Cursors.Hand;
            lblPages.Click += new EventHandler(PagesClicked);

            chkSuggestions = new CheckBox();
            chkSuggestions.Text = "Suggestions";
            // This is set before the CheckedChanged handler is attached, so building the panel
            // raises no OnSuggestionsStateChanged.
            chkSuggestions.Checked = true;
            chkSuggestions.Location = new Point(300, 1);
            chkSuggestions.Size = new Size(100, 20);
            chkSuggestions.CheckedChanged += new EventHandler(SuggestionsClicked);

            btnZoomOut = new Button();
            btnZoomOut.Text = "-";
            btnZoomOut.Size = new Size(22, 20);
            btnZoomOut.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnZoomOut.Click += delegate { Zoom(-1); };

            lblZoom = new Label();
            lblZoom.Text = "100%";
            lblZoom.Size = new Size(45, 20);
            lblZoom.TextAlign = ContentAlignment.MiddleCenter;
            lblZoom.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            btnZoomIn = new Button();
            btnZoomIn.Text = "+";
            btnZoomIn.Size = new Size(22, 20);
            btnZoomIn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnZoomIn.Click += delegate { Zoom(1); };

            this.Controls.Add(lblLanguage);
            this.Controls.Add(lblPages);
            this.Controls.Add(chkSuggestions);
            this.Controls.Add(btnZoomOut);
            this.Controls.Add(lblZoom);
            this.Controls.Add(btnZoomIn);
            // Shows "Page 1 of 1" until the owner reports real counts.
            UpdatePages(1, 1);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Positions are offsets from the right edge: at width 500 the + button spans 470 to
            // 492, the 45-wide label spans 423 to 468 and the - button spans 399 to 421, leaving
            // small gaps between them.
            btnZoomIn.Location = new Point(Width - 30, 1);
            lblZoom.Location = new Point(Width - 77, 1);
            btnZoomOut.Location = new Point(Width - 101, 1);
        }

        public void StartModelLoading(string name)
        {
            languageName = name;
            lblLanguage.Text = "Loading " + name + "...";
        }

        public void ModelLoaded()
        {
            lblLanguage.Text = "Language: " + languageName;
        }

        /// <summary>
        /// The count comes first and the current page second, so UpdatePages(5, 2) reads "Page 2 of
        /// 5".
        /// </summary>
        public void UpdatePages(int count, int current)
        {
            lblPages.Text = "Page " + current + " of " + count;
        }

        /// <summary>
        /// Moves one zoom step per step, between 50% and 300%.
        /// </summary>
        public void Zoom(int step)
        {
            // The new index is clamped to the array. At index 6 (300%), Zoom(1) gives min(6, 7) =
            // 6, which equals zoomIndex, so the method returns without raising OnZoomChanged.
            // Zoom(-5) from index 2 clamps to 0, which is 50%.
            int index = Math.Max(0, Math.Min(zoomSteps.Length - 1, zoomIndex + step));
            if (index == zoomIndex)
            {
                return;
            }
            zoomIndex = index;
            lblZoom.Text = zoomSteps[zoomIndex] + "%";
            if (OnZoomChanged != null)
            {
                // The subscriber receives the percentage, not the index.
                OnZoomChanged(zoomSteps[zoomIndex]);
            }
        }

        /// <summary>
        /// The cast requires the panel to sit on an ArticleEditor form; the x passed is the label's
        /// left edge in the coordinates of the panel's parent.
        /// </summary>
        private void LanguageClicked(object sender, EventArgs e)
        {
            ((ArticleEditor)FindForm()).ShowLanguageSelector(this.Left + lblLanguage.Left);
        }

        private void PagesClicked(object sender, EventArgs e)
        {
            ((ArticleEditor)FindForm()).ShowTextStats();
        }

        /// <summary>
        /// Forwards the check box's new state on user clicks and on any later programmatic change
        /// to Checked.
        /// </summary>
        private void SuggestionsClicked(object sender, EventArgs e)
        {
            if (OnSuggestionsStateChanged != null)
            {
                OnSuggestionsStateChanged(chkSuggestions.Checked);
            }
        }
    }
}
