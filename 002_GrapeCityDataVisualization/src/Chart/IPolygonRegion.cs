/*
 * Clipping region bounded by a list of points, with equality and IWithContains.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonRegion : IClippingRegion, IRegion, IEquatable<IRegion>, IWithContains
    {
        List<IPoint> points { get; }
    }
}
