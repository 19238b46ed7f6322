// Stand-in: the text map of a page, as part 001 uses it. PdfPig gives the words and the position of
// each letter; this file puts the words into lines and searches them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GrapeCity.Documents.Common;
using GrapeCity.Documents.Drawing;
using UglyToad.PdfPig.Content;

namespace GrapeCity.Documents.Pdf.TextMap
{
    /// <summary>
    /// The text of a page with the position of each character.
    /// </summary>
    public interface ITextMap
    {
        /// <summary>The page of the map.</summary>
        Page Page { get; }

        /// <summary>
        /// Calls <paramref name="found"/> for each match of <paramref name="p"/> on the page, in text
        /// order.
        /// </summary>
        void FindText(FindTextParams p, Action<FoundPosition> found);
    }

    /// <summary>
    /// One text line: its text and, for each character, its bounds (empty for the white space put
    /// between words).
    /// </summary>
    internal class TextLine
    {
        public string Text;
        public List<RectangleF> CharBounds;
    }

    internal class PageTextMap : ITextMap
    {
        private readonly List<TextLine> _lines;
        private readonly float _dpiX;
        private readonly float _dpiY;

        public PageTextMap(Page page, UglyToad.PdfPig.Content.Page pdfPage, float dpiX, float dpiY, bool keepGaps)
        {
            Page = page;
            _dpiX = dpiX;
            _dpiY = dpiY;
            _lines = ReadLines(pdfPage, keepGaps, dpiX / 72f, dpiY / 72f);
        }

        public Page Page { get; }

        /// <summary>
        /// Groups the words of a PDF page into lines by their baselines, top to bottom, each line's
        /// words left to right. Bounds are scaled by sx and sy from points.
        /// </summary>
        internal static List<TextLine> ReadLines(UglyToad.PdfPig.Content.Page pdfPage, bool keepGaps,
            float sx, float sy)
        {
            var words = pdfPage.GetWords().Where(w_ => w_.Letters.Count > 0 && !string.IsNullOrWhiteSpace(w_.Text))
                .OrderByDescending(w_ => w_.Letters[0].StartBaseLine.Y).ToList();
            var groups = new List<List<Word>>();
            foreach (var w in words)
            {
                var last = groups.Count > 0 ? groups[groups.Count - 1] : null;
                if (last != null && Math.Abs(last[0].Letters[0].StartBaseLine.Y - w.Letters[0].StartBaseLine.Y)
                    < 0.3 * Size(last[0]))
                {
                    last.Add(w);
                }
                else
                {
                    groups.Add(new List<Word> { w });
                }
            }

            var lines = new List<TextLine>();
            foreach (var g in groups)
            {
                var line = new TextLine { CharBounds = new List<RectangleF>() };
                var sb = new StringBuilder();
                Word prev = null;
                foreach (var w in g.OrderBy(w_ => w_.BoundingBox.Left))
                {
                    if (prev != null)
                    {
                        double gap = w.BoundingBox.Left - prev.BoundingBox.Right;
                        sb.Append(keepGaps && gap > Size(prev) ? '\t' : ' ');
                        line.CharBounds.Add(RectangleF.Empty);
                    }

                    foreach (var l in w.Letters)
                    {
                        // The loose box spans the font's ascent to descent, the same for each letter
                        // of a line; a font that lacks those gives the glyph's own box.
                        var b = l.GlyphRectangleLoose.Height > 0 ? l.GlyphRectangleLoose : l.BoundingBox;
                        var r = RectangleF.FromLTRB((float)b.Left * sx, (float)(pdfPage.Height - b.Top) * sy,
                            (float)b.Right * sx, (float)(pdfPage.Height - b.Bottom) * sy);
                        foreach (var c in l.Value)
                        {
                            sb.Append(c);
                            line.CharBounds.Add(r);
                        }
                    }

                    prev = w;
                }

                line.Text = sb.ToString();
                lines.Add(line);
            }

            return lines;
        }

        private static double Size(Word w)
        {
            double s = w.Letters.Max(l_ => l_.PointSize);
            return s > 0 ? s : w.BoundingBox.Height;
        }

        public void FindText(FindTextParams p, Action<FoundPosition> found)
        {
            // The page as one string, lines joined by '\n', with the line of each character.
            var sb = new StringBuilder();
            var lineOf = new List<int>();
            var bounds = new List<RectangleF>();
            for (int i = 0; i < _lines.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append('\n');
                    lineOf.Add(-1);
                    bounds.Add(RectangleF.Empty);
                }

                sb.Append(_lines[i].Text);
                lineOf.AddRange(Enumerable.Repeat(i, _lines[i].Text.Length));
                bounds.AddRange(_lines[i].CharBounds);
            }

            var parts = p.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return;
            }

            string pattern = string.Join(p.SearchAcrossLines ? @"\s+" : @"[ \t]+", parts.Select(Regex.Escape));
            if (p.WholeWord)
            {
                pattern = @"(?<![\p{L}\p{N}])" + pattern + @"(?![\p{L}\p{N}])";
            }

            var re = new Regex(pattern, RegexOptions.CultureInvariant | (p.MatchCase ? 0 : RegexOptions.IgnoreCase));
            float kx = p.DpiX / _dpiX, ky = p.DpiY / _dpiY;
            foreach (Match m in re.Matches(sb.ToString()))
            {
                // One quadrilateral per line that the match covers.
                var quads = new List<Quadrilateral>();
                int line = -1;
                RectangleF r = RectangleF.Empty;
                for (int k = m.Index; k <= m.Index + m.Length; k++)
                {
                    bool end = k == m.Index + m.Length;
                    if (!end && (lineOf[k] < 0 || bounds[k].IsEmpty))
                    {
                        continue;
                    }

                    if (end || lineOf[k] != line)
                    {
                        if (line >= 0)
                        {
                            quads.Add(new Quadrilateral(new RectangleF(r.X * kx, r.Y * ky, r.Width * kx, r.Height * ky)));
                        }

                        if (end)
                        {
                            break;
                        }

                        line = lineOf[k];
                        r = bounds[k];
                    }
                    else
                    {
                        r = RectangleF.Union(r, bounds[k]);
                    }
                }

                found(new FoundPosition(Page.Index, quads.ToArray()));
            }
        }
    }
}
