using System.Drawing;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// The page: a white sheet 20 px in from each side, with a shadow on its right and bottom.
    /// </summary>
    public class ShaddowPanel : Panel
    {
        public ShaddowPanel()
        {
            this.DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle page = new Rectangle(20, 0, Width - 40, Height);
            using (Brush shadow = new SolidBrush(Color.FromArgb(150, 155, 165)))
            {
                e.Graphics.FillRectangle(shadow, page.Left + 4, page.Top + 4, page.Width, page.Height);
            }
            e.Graphics.FillRectangle(Brushes.White, page);
        }
    }
}
