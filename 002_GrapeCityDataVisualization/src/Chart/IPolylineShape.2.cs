/*
 * Shape made from a list of points, with a nullable width and a nullable stroke width.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolylineShape: IShape
    {
        List<IPoint> points { get; }
        double? width { get; }
        double? strokeWidth { get; }
    }
}
