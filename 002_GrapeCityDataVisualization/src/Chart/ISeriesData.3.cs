/*
 * Declares an xy location that carries data point style options and a curve segment style, and a
 * separate source of start and end auxiliary control points.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IDataPointXyLocation : IXyLocation, IWithDataPointStyleOption
    {
        IStyle _getCurveSegmentStyle();
    }

    public interface IWithAuxiliaryControlPoint
    {
        IXyLocation _getStartAuxiliaryControlPoint();
        IXyLocation _getEndAuxiliaryControlPoint();
    }
}
