/*
 * Render engine element for drawing text: the string and its x, y position are read-only, while
 * fill, opacity, font and decoration attributes can be set.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface ITextRenderEngineElement : IRenderEngineElement
    {
        string s { get; }
        double x { get; }
        double y { get; }
        /// <summary>
        /// Each style attribute is nullable or a string, so any of them can be left unset on an
        /// element.
        /// </summary>
        double? textOpacity { get; set; }
        string textFill { get; set; }
        string fontFamily { get; set; }
        string fontSize { get; set; }
        string fontWeight { get; set; }
        FontStyle? fontStyle { get; set; }
        bool? textOverline { get; set; }
        bool? textLineThrough { get; set; }
        bool? textUnderline { get; set; }
        TextWritingMode? textWritingMode { get; set; }
    }
}
