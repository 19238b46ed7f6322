/*
 * Shape defined by a list of points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonShape : IShape
    {
        List<IPoint> points { get; }
    }
}
