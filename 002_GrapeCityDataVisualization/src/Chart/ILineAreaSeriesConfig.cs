/*
 * A series config with a line aspect that can be set.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILineAreaSeriesConfig : ISeriesConfig
    {
        LineAspect lineAspect { get; set; }
    }
}
