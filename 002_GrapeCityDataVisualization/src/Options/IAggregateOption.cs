/*
 * Describes one aggregation: the operation, the input field and the output name.
 */
namespace GrapeCity.DataVisualization.Options
{
    public interface IAggregateOption : IOption
    {
        Aggregate op { get; set; }
        string field { get; set; }
        string outputAs { get; set; }
    }
}
