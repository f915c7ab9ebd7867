using System.Drawing;
using System.Windows.Forms;

namespace PredictiveTyper.View
{
    /// <summary>
    /// Caret and character positions of a RichTextBox, in its client coordinates.
    /// </summary>
    public static class TextBoxAPIHelper
    {
        public static Point PosFromChar(RichTextBox box, int charIndex)
        {
            return box.GetPositionFromCharIndex(charIndex);
        }

        public static int CharFromPos(RichTextBox box, Point point)
        {
            return box.GetCharIndexFromPosition(point);
        }

        /// <summary>
        /// The distance from the top of the line to the bottom of its characters.
        /// </summary>
        public static int GetBaselineOffsetAtCharIndex(RichTextBox box, int charIndex)
        {
            return box.Font.Height;
        }
    }
}
