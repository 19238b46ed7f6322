/*
 * Encodes content from a field, with optional aggregation and a display alias.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IContentEncodingOption : IEncodingOption
    {
        Aggregate? aggregate { get; set; }
        string alias { get; set; }
    }
}
