/*
 * Pairs a format type name with its format value string.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IFormatOption : IOption
    {
        string type { get; set; }
        string value { get; set; }
    }
}
