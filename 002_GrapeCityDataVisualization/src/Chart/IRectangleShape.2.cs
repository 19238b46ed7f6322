/*
 * Shape described by center, size and angle, comparable and cloneable as IShape.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangleShape : IShape, IQueryInterface, IEquatable<IShape>, ICloneable<IShape>
    {
        IPoint center { get; }
        ISize size { get; }
        double angle { get; }
    }
}
