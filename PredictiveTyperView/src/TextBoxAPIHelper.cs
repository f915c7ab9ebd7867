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
        /// The distance from the top of the character's line to the top of the next line; 0 on the
        /// last line, where it cannot be told.
        /// </summary>
        public static int GetBaselineOffsetAtCharIndex(RichTextBox box, int charIndex)
        {
            int nextLineStart = box.GetFirstCharIndexFromLine(box.GetLineFromCharIndex(charIndex) + 1);
            if (nextLineStart < 0)
            {
                return 0;
            }
            return box.GetPositionFromCharIndex(nextLineStart).Y - box.GetPositionFromCharIndex(charIndex).Y;
        }
    }
}
