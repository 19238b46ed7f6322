/*
 * A clipping region made up of a list of regions, with a containment test.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IIntersectionRegion : IClippingRegion, IWithContains
    {
        List<IRegion> regions { get; }
    }
}
