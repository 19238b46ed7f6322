/*
 * Clipping region outlined by a list of points.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolygonRegion : IClippingRegion
    {
        List<IPoint> points { get; }
    }
}
