// Stand-in: the PDF document and its pages, as part 001 uses them. PdfPig reads the file; this
// class only holds the pages, the recognition algorithm setting and the outline tree.
using System.Collections.Generic;
using System.IO;
using GrapeCity.Documents.Pdf.Recognition;
using GrapeCity.Documents.Pdf.TextMap;

namespace GrapeCity.Documents.Pdf
{
    /// <summary>
    /// A PDF document loaded from a stream.
    /// </summary>
    public class GcPdfDocument
    {
        private readonly List<Page> _pages = new List<Page>();
        private readonly OutlineNodeCollection _outlines = new OutlineNodeCollection();

        internal UglyToad.PdfPig.PdfDocument Pdf { get; private set; }

        /// <summary>
        /// Reads the PDF from the stream. The stream is read to its end and may be closed afterwards.
        /// </summary>
        public void Load(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            Pdf = UglyToad.PdfPig.PdfDocument.Open(ms.ToArray());
            _pages.Clear();
            for (int i = 0; i < Pdf.NumberOfPages; i++)
            {
                _pages.Add(new Page(this, i));
            }
        }

        /// <summary>
        /// The pages, 0-based.
        /// </summary>
        public IReadOnlyList<Page> Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// The algorithm used to get page text. No OCR engine is here: every value reads the text
        /// that the PDF holds.
        /// </summary>
        public RecognitionAlgorithm RecognitionAlgorithm { get; set; }

        /// <summary>
        /// The outline (bookmark) tree; it starts empty.
        /// </summary>
        public OutlineNodeCollection Outlines
        {
            get { return _outlines; }
        }
    }

    /// <summary>
    /// A page of a <see cref="GcPdfDocument"/>.
    /// </summary>
    public class Page
    {
        private readonly GcPdfDocument _doc;

        internal Page(GcPdfDocument doc, int index)
        {
            _doc = doc;
            Index = index;
        }

        /// <summary>
        /// The 0-based index of the page in the document.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// The text of the page, one text line per line, top to bottom, lines separated by CRLF.
        /// </summary>
        /// <param name="keepGaps">If true, a gap wider than the font size between two words of a line
        /// becomes a tab, so that table columns stay apart; otherwise it is a space.</param>
        public string GetText(bool keepGaps)
        {
            var lines = PageTextMap.ReadLines(_doc.Pdf.GetPage(Index + 1), keepGaps, 1f, 1f);
            return string.Join("\r\n", lines.ConvertAll(l_ => l_.Text));
        }

        /// <summary>
        /// The text map of the page: its text lines with the bounds of each character, at the given
        /// resolution (72 dpi gives points), measured from the top left corner of the page.
        /// </summary>
        public ITextMap GetTextMap(float dpiX, float dpiY, bool keepGaps)
        {
            return new PageTextMap(this, _doc.Pdf.GetPage(Index + 1), dpiX, dpiY, keepGaps);
        }
    }
}
