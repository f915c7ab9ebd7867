/*
 * Exposes bitmaps as properties that all delegate to one factory, so every image has the same size
 * and content.
 */
using System.Drawing;

namespace PredictiveTyper.View.Properties
{
    /// <summary>
    /// The program's images. The art is missing: each one is a blank 16 x 16 placeholder.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds a new 16 x 16 bitmap on each call; GDI+ starts its pixels fully transparent.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// Each getter calls Blank afresh: reading one property twice yields two separate Bitmap
        /// objects, and each caller owns and may dispose what it receives.
        /// </summary>
        internal static Bitmap redUnderline { get { return Blank(); } }
        internal static Bitmap copy { get { return Blank(); } }
        internal static Bitmap cut { get { return Blank(); } }
        internal static Bitmap paste { get { return Blank(); } }
        internal static Bitmap close { get { return Blank(); } }
        internal static Bitmap snippet { get { return Blank(); } }
        internal static Bitmap google { get { return Blank(); } }
        internal static Bitmap wikipedia { get { return Blank(); } }
        internal static Bitmap PrintHS { get { return Blank(); } }
        internal static Bitmap PrintPreviewHS { get { return Blank(); } }
        internal static Bitmap PrintSetupHS { get { return Blank(); } }
        internal static Bitmap recentclock { get { return Blank(); } }
        internal static Bitmap recovery { get { return Blank(); } }
        internal static Bitmap settings { get { return Blank(); } }
        internal static Bitmap globe { get { return Blank(); } }
        internal static Bitmap icon_help { get { return Blank(); } }
        internal static Bitmap tips_icon { get { return Blank(); } }
        internal static Bitmap new_document { get { return Blank(); } }
        /// <summary>
        /// Same pattern as the rest: a new bitmap per read, none shared or cached.
        /// </summary>
        internal static Bitmap image { get { return Blank(); } }
    }
}
