/*
 * Overrides two painting steps of the professional renderer: one solid colour fills the
 * background, and no border is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Paints the tool bar flat, in the menu's colour.
    /// </summary>
    public class MyToolStripRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (Brush brush = new SolidBrush(Color.FromArgb(218, 224, 229)))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        /// <summary>
        /// An empty override suppresses the base border line.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
