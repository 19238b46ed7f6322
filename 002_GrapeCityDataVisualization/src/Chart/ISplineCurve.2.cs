/*
 * Spline polyline that keeps the original x and y lists alongside four lists of points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISplineCurve:IPolyline
    {
        List<double> _originXs { get; }
        List<double> _originYs { get; }

        List<IPoint> _a { get; }
        List<IPoint> _b { get; }
        List<IPoint> _c { get; }
        List<IPoint> _d { get; }
    }
}
