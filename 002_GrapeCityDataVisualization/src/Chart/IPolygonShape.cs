/*
 * Cloneable shape made of a list of points and compared through shape equality.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonShape : IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        List<IPoint> points { get; }
    }
}
