/*
 * Shape described by a center, a radius and a list of angles, with a width and a stroke width.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonalLineShape : IShape
    {
        IPoint center { get; }
        double radius { get; }
        List<double> angles { get; }
        double width { get; }
        double strokeWidth { get; }
    }
}
