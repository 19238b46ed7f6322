// Stand-in: the ways of getting page text that part 001 names. Only the names are here.
namespace GrapeCity.Documents.Pdf.Recognition
{
    /// <summary>
    /// How the text of a page is recognized.
    /// </summary>
    public enum RecognitionAlgorithm
    {
        /// <summary>The document's own choice.</summary>
        Default,
        /// <summary>The text as the page's content draws it.</summary>
        TextOutput,
        /// <summary>Optical recognition.</summary>
        OCR,
        /// <summary>The drawn text where there is some, else optical recognition.</summary>
        OCRTextOutput,
        /// <summary>Reserved.</summary>
        NotifyAndOCR,
        /// <summary>Reserved.</summary>
        NotifyAndOCRTextOutput,
    }
}
