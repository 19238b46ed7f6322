// Stand-in: the text search parameters and results, and the quadrilateral that bounds a found
// text, as part 001 uses them.
using System;
using System.Drawing;
using GrapeCity.Documents.Drawing;

namespace GrapeCity.Documents.Common
{
    /// <summary>
    /// What to search for in a text map.
    /// </summary>
    public class FindTextParams
    {
        /// <summary>
        /// Searches for <paramref name="text"/>; any run of white space in it matches any run of
        /// white space in the page text.
        /// </summary>
        /// <param name="text">The text to find.</param>
        /// <param name="wholeWord">If true, a match may not start or end inside a word.</param>
        /// <param name="matchCase">If true, letter case must match.</param>
        /// <param name="dpiX">Horizontal resolution of the bounds found.</param>
        /// <param name="dpiY">Vertical resolution of the bounds found.</param>
        /// <param name="searchAcrossLines">If true, white space in the text also matches a line break,
        /// so that a text wrapped onto the next line is found.</param>
        public FindTextParams(string text, bool wholeWord, bool matchCase, float dpiX, float dpiY,
            bool searchAcrossLines)
        {
            Text = text;
            WholeWord = wholeWord;
            MatchCase = matchCase;
            DpiX = dpiX;
            DpiY = dpiY;
            SearchAcrossLines = searchAcrossLines;
        }

        /// <summary>The text to find.</summary>
        public string Text { get; }

        /// <summary>Whether a match must be whole words.</summary>
        public bool WholeWord { get; }

        /// <summary>Whether letter case must match.</summary>
        public bool MatchCase { get; }

        /// <summary>Horizontal resolution of the bounds found.</summary>
        public float DpiX { get; }

        /// <summary>Vertical resolution of the bounds found.</summary>
        public float DpiY { get; }

        /// <summary>Whether a match may span lines.</summary>
        public bool SearchAcrossLines { get; }
    }

    /// <summary>
    /// A text found on a page.
    /// </summary>
    public class FoundPosition
    {
        internal FoundPosition(int pageIndex, Quadrilateral[] bounds)
        {
            PageIndex = pageIndex;
            Bounds = bounds;
        }

        /// <summary>The 0-based index of the page.</summary>
        public int PageIndex { get; }

        /// <summary>The bounds of the found text, one per line that it covers.</summary>
        public Quadrilateral[] Bounds { get; }
    }
}

namespace GrapeCity.Documents.Drawing
{
    /// <summary>
    /// Four corner points, clockwise from the top left one.
    /// </summary>
    public struct Quadrilateral
    {
        /// <summary>
        /// The quadrilateral of a rectangle.
        /// </summary>
        public Quadrilateral(RectangleF r)
        {
            UL = new PointF(r.Left, r.Top);
            UR = new PointF(r.Right, r.Top);
            LR = new PointF(r.Right, r.Bottom);
            LL = new PointF(r.Left, r.Bottom);
        }

        /// <summary>Upper left point.</summary>
        public PointF UL;
        /// <summary>Upper right point.</summary>
        public PointF UR;
        /// <summary>Lower right point.</summary>
        public PointF LR;
        /// <summary>Lower left point.</summary>
        public PointF LL;

        /// <summary>
        /// The smallest rectangle holding the four points.
        /// </summary>
        public RectangleF ToRect()
        {
            float l = Math.Min(Math.Min(UL.X, UR.X), Math.Min(LR.X, LL.X));
            float t = Math.Min(Math.Min(UL.Y, UR.Y), Math.Min(LR.Y, LL.Y));
            float r = Math.Max(Math.Max(UL.X, UR.X), Math.Max(LR.X, LL.X));
            float b = Math.Max(Math.Max(UL.Y, UR.Y), Math.Max(LR.Y, LL.Y));
            return RectangleF.FromLTRB(l, t, r, b);
        }
    }
}
