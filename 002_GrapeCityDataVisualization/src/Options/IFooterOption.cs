/*
 * Configures the footer: title text, width, height and maximum height, padding, horizontal and
 * vertical alignment, and box and text styles.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IFooterOption : IOption                     
    {
        string title { get; set; }
        IValueOption height { get; set; }
        IValueOption maxHeight { get; set; }
        IPaddingOption padding { get; set; }
        HAlign hAlign { get; set; }
        VAlign vAlign { get; set; }
        IStyleOption style { get; set; }
        ITextStyleOption textStyle { get; set; }
        IValueOption width { get; set; }
    }
}
