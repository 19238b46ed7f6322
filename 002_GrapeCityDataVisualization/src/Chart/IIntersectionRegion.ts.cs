/*
 * Clipping region formed as the intersection of a list of regions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IIntersectionRegion : IClippingRegion
    {
        List<IRegion> regions { get; }
    }
}
