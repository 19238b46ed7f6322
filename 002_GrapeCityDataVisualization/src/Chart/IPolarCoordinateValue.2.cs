/*
 * Polar value with a settable radius and radian, cloneable and comparable for equality.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPolarCoordinateValue: ICloneable<IPolarCoordinateValue>, IEquatable<IPolarCoordinateValue>
    {
        double _radius { get; set; }
        double _radian { get; set; }
    }
}
