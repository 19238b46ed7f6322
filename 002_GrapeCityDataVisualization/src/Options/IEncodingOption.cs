/*
 * Base encoding: the data field name and its display label.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IEncodingOption : IOption
    {
        string field { get; set; }
        string label { get; set; }
    }
}
