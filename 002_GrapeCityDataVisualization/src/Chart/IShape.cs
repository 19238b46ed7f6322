/*
 * Base shape with a type name that can be compared for equality, cloned and queried for
 * interfaces.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IShape :
        IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        string type { get; }
    }
}
