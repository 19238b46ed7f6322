/*
 * A region tagged with a RegionType and comparable for equality.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRegion : IEquatable<IRegion>{
        RegionType type { get; }
    }
}
