/*
 * A domain with nullable min and max.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataDomain
    {
        double? _min { get; set; }
        double? _max { get; set; }
    }
}
