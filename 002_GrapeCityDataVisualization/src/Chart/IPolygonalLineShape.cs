/*
 * Cloneable shape described by a center, a radius, a list of angles, a width and a stroke width.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonalLineShape : IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        IPoint center { get; }
        double radius { get; }
        List<double> angles { get; }
        double width { get; }
        double strokeWidth { get; }
    }
}
