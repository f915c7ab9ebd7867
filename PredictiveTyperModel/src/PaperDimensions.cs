/*
 * Holds a page's width, height and four margins as floats. They can be given directly, copied from
 * another instance, or converted from integers using horizontal and vertical dpi. ZoomPapper then
 * scales all six values by one factor.
 */
namespace PredictiveTyper.Model
{
    public class PaperDimensions
    {
        public float Width;

        public float Height;

        public float MarginLeft;

        public float MarginTop;

        public float MarginRight;

        public float MarginBottom;

        public PaperDimensions(float width, float height, float marginLeft, float marginTop, float marginRight, float marginBottom)
        {
            this.Width = width;
            this.Height = height;
            this.MarginLeft = marginLeft;
            this.MarginTop = marginTop;
            this.MarginBottom = marginBottom;
            this.MarginRight = marginRight;

        }

        public PaperDimensions(PaperDimensions paper)
        {
            // Copies the six values, so later zooming of this copy leaves the source unchanged.
            this.Width = paper.Width;
            this.Height = paper.Height;
            this.MarginLeft = paper.MarginLeft;
            this.MarginTop = paper.MarginTop;
            this.MarginBottom = paper.MarginBottom;
            this.MarginRight = paper.MarginRight;
        }


        /// <summary>
        /// Each integer is divided by 100 and multiplied by the dpi of its axis: width and
        /// left/right margins use dpiX, height and top/bottom margins use dpiY. E.g. width 850 at
        /// dpiX 96 gives 8.5 * 96 = 816.
        /// </summary>
        public PaperDimensions(int width, int height, int marginLeft, int marginTop, int marginRight, int marginBottom, bool landscape, float dpiX, float dpiY)
        {
            this.Width = (float)(width / 100.0 * dpiX);
            this.Height = (float)(height / 100.0 * dpiY);
            this.MarginTop = (float)(marginTop / 100.0 * dpiY);
            this.MarginBottom = (float)(marginBottom / 100.0 * dpiY);
            this.MarginLeft = (float)(marginLeft / 100.0 * dpiX);
            this.MarginRight = (float)(marginRight / 100.0 * dpiX);
            // Landscape swaps only width and height after conversion. The margins keep the axis
            // they were converted on.
            if (landscape)
            {
                float i = Width;
                this.Width = this.Height;
                this.Height = i;
            }
        }

        /// <summary>
        /// Multiplies every value in place, so calls compound: zooming by 2 and then by 0.5 returns
        /// to the start, up to float rounding.
        /// </summary>
        public void ZoomPapper(float zoomFactor)
        {
            this.Height *= zoomFactor;
            this.Width *= zoomFactor;
            this.MarginBottom *= zoomFactor;
            this.MarginTop *= zoomFactor;
            this.MarginLeft *= zoomFactor;
            this.MarginRight *= zoomFactor;
        }
    }
}
