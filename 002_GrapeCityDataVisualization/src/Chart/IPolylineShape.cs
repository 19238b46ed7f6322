/*
 * Cloneable shape made of a point list, with a width and a stroke width that are both nullable.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolylineShape : IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        List<IPoint> points { get; }
        double? width { get; }
        double? strokeWidth { get; }
    }
}
