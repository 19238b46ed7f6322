/*
 * Mutable point with settable x and y that can be cloned and compared.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPoint:ICloneable<IPoint>, IEquatable<IPoint>, IReadOnlyPoint
    {
        double x { get; set; }
        double y { get; set; }
    }
}
