/*
 * Mutable, cloneable polar value made of a radius and a radian, compared through IEquatable.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolarCoordinateValue : ICloneable<IPolarCoordinateValue>, IEquatable<IPolarCoordinateValue>
    {
        double _radius { get; set; }
        double _radian { get; set; }
    }
}
