/*
 * A shape that can be compared and cloned, identified by a type string.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IShape : IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        string type { get; }
    }
}
