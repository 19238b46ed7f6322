using System;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A shape described by a center, a size and an angle, and cloneable and comparable with other
    /// shapes.
    /// </summary>
    public interface IRectangleShape : IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        IPoint center { get; }
        ISize size { get; }
        double angle { get; }
    }
}
