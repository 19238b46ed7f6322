/*
 * Encodes a field as background color, with optional aggregation and sorting.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IBackgroundColorEncodingOption : IEncodingOption
    {
        Aggregate? aggregate { get; set; }
        ISortEncodingOption sort { get; set; }
    }
}
