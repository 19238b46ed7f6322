/*
 * Clipping region formed from a list of regions.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IUnionRegion : IClippingRegion
    {
        List<IRegion> regions { get; }
    }
}
