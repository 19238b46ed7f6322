/*
 * Declares a named symbol shape whose content is a string.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface ISymbolShapeOption : IOption
    {
        string name { get; set; }

        /// svg.
        string content { get; set; }

    }
}
