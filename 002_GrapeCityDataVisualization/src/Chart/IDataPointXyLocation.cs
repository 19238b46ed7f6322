/*
 * XY location that also carries data point style and returns a curve segment style.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointXyLocation : IXyLocation, GrapeCity.DataVisualization.Options.IWithDataPointStyleOption
    {
        IStyle _getCurveSegmentStyle();
    }
}
