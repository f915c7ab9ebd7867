/*
 * Draws a borderless list box by hand: each paint renders every item into a private off-screen
 * bitmap, then copies that bitmap to the screen in one call. Rows are stacked by ItemHeight, the
 * selected row gets a filled highlight with an outline, and a gray 1-based number can be drawn at
 * the right edge. Changes to selection or text repaint at once through SomethingChanged.
 * UpdateWidth picks one of four widths from the longest item length and rebuilds the bitmap when
 * the size no longer fits, so UpdateShowNumbers must run before UpdateWidth for the number
 * column's extra width to apply.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PredictiveTyper.View
{
    public class ACListBox : ListBox
    {
        private System.ComponentModel.IContainer components;
        SolidBrush backgroundBrush;
        SolidBrush highlightBrush;
        SolidBrush textBrush;
        SolidBrush numberBrush;
        Pen highlightPen;
        Pen borderPen;
        /// <summary>
        /// When true, OnPaint draws each row's 1-based number at the right edge.
        /// </summary>
        bool printNumbers;
        /// <summary>
        /// Extra pixels that UpdateWidth adds to every width step to make room for the number
        /// column: 10 with numbers shown, 0 without.
        /// </summary>
        int addWidth;
        private int lastWidth;
        /// <summary>
        /// Off-screen buffer that OnPaint draws into; tmpG draws on it, and both are replaced
        /// together in UpdateWidth.
        /// </summary>
        private Bitmap tmpBitmap;
        private Graphics tmpG;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The brushes, pens, bitmap and its Graphics are created by this control, so only it
            // disposes them.
            if (disposing)
            {
                backgroundBrush.Dispose();
                highlightBrush.Dispose();
                textBrush.Dispose();
                numberBrush.Dispose();
                highlightPen.Dispose();
                borderPen.Dispose();
                tmpG.Dispose();
                tmpBitmap.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ACListBox
            this.Name = "ACListBox";
            this.ResumeLayout(false);

        }

        public ACListBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, false);
            SetStyle(System.Windows.Forms.ControlStyles.Opaque, false);
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            BorderStyle = BorderStyle.None;
            // Both events paint straight away instead of waiting for the next WM_PAINT.
            SelectedIndexChanged += new EventHandler(SomethingChanged);
            TextChanged += new EventHandler(SomethingChanged);
            backgroundBrush = new SolidBrush(Color.FromArgb(255, 255, 255, 255));
            textBrush = new SolidBrush(Color.Black);
            numberBrush = new SolidBrush(Color.Gray);
            borderPen = new Pen(Color.FromArgb(255, 128, 128, 128));
            highlightBrush = new SolidBrush(Color.FromArgb(255, 196, 225, 255));
            highlightPen = new Pen(Color.FromArgb(255, 51, 153, 255));
            IntegralHeight = false;
            Font = new Font(Font.FontFamily, 9.5f);
            printNumbers = true;
            addWidth = 10;
            InitializeComponent();
            // The first buffer takes the control's default size, three rows taller, and lasts
            // until UpdateWidth replaces it.
            tmpBitmap = new Bitmap(Width, Height + 3);
            tmpG = Graphics.FromImage(tmpBitmap);
        }

        /// <summary>
        /// Only updates state, with no resize or repaint; the new extra width takes effect on the
        /// next UpdateWidth call.
        /// </summary>
        public void UpdateShowNumbers(bool showNumbers)
        {
            if (showNumbers)
            {
                printNumbers = true;
                addWidth = 10;
            }
            else
            {
                printNumbers = false;
                addWidth = 0;
            }
        }

        public void SomethingChanged(object sender, EventArgs e)
        {
            // Paints at once onto a Graphics made for the control's surface, and disposes that
            // Graphics when done.
            using (Graphics graphics = this.CreateGraphics())
            {
                OnPaint(new PaintEventArgs(graphics, new Rectangle(0, 0, this.Width, this.Height)));
            }
        }

        private void ACListBox_Load(object sender, EventArgs e)
        {
            tmpBitmap = new Bitmap(Width, Height);
            tmpG = Graphics.FromImage(tmpBitmap);
        }

        /// <summary>
        /// For example, a longest length of 12 with numbers shown gives 100 + 10 = 110 pixels, and
        /// 20 without numbers gives 170.
        /// </summary>
        public void UpdateWidth(int longest)
        {
            // Keeps the old width so the check below can tell whether the buffer must be rebuilt.
            lastWidth = this.Width;
            if (longest < 10)
            {
                if (Width != 80 + addWidth)
                {
                    Width = 80 + addWidth;
                }
            }
            else if (longest < 13)
            {
                if (Width != 100 + addWidth)
                {
                    Width = 100 + addWidth;
                }
            }
            else if (longest < 18)
            {
                if (Width != 130 + addWidth)
                {
                    Width = 130 + addWidth;
                }
            }
            else
            {
                if (Width != 170 + addWidth)
                {
                    Width = 170 + addWidth;
                }
            }
            // The off-screen bitmap is sized to the control, so it is recreated whenever the width
            // changed or the height outgrew it; otherwise later paints would clip or leave stale
            // columns or rows.
            if (lastWidth != Width || tmpBitmap.Height < Height)
            {
                tmpG.Dispose();
                tmpBitmap.Dispose();
                tmpBitmap = new Bitmap(Width, Height);
                tmpG = Graphics.FromImage(tmpBitmap);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clears the inside and then outlines the whole edge, leaving a 1-pixel gray frame.
            tmpG.FillRectangle(backgroundBrush, new Rectangle(1, 1, Width - 2, Height - 2));
            tmpG.DrawRectangle(borderPen, new Rectangle(0, 0, Width - 1, Height - 1));

            for (int i = 0; i < this.Items.Count; i++)
            {
                if (i == this.SelectedIndex)
                {
                    // The fill starts one pixel below the outline so the blue outline stays
                    // visible around it.
                    tmpG.FillRectangle(highlightBrush, new Rectangle(2, i * ItemHeight + 3, Width - 5, ItemHeight - 2));
                    tmpG.DrawRectangle(highlightPen, new Rectangle(2, i * ItemHeight + 2, Width - 5, ItemHeight - 1));
                }
                if (printNumbers)
                {
                    // Text is centered in its row: with ItemHeight 17 and Font.Height 15, row 2 is
                    // drawn at y = 34 + 1 + 1 = 36.
                    tmpG.DrawString((i + 1).ToString(), this.Font, this.numberBrush, new PointF(this.Width - 17, i * ItemHeight + 1 + (ItemHeight - this.Font.Height) / 2));
                }
                tmpG.DrawString(this.Items[i].ToString(), this.Font, this.textBrush, new PointF(4, i * ItemHeight + 1 + (ItemHeight - this.Font.Height) / 2));
            }
            // Copying the finished bitmap in a single draw avoids the flicker of drawing each row
            // straight on screen.
            e.Graphics.DrawImage(tmpBitmap, 0, 0);
            base.OnPaint(e);
        }
    }
}
