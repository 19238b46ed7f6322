/*
 * Mutable rectangle that redeclares left, top, width and height with setters, exposes its location
 * and size, and can be inflated or offset in place; it is also cloneable and equatable.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IRectangle : ICloneable<IRectangle>, IEquatable<IRectangle>, IReadOnlyRectangle
    {
        new double left { get; set; }
        new double top { get; set; }
        new double width { get; set; }
        new double height { get; set; }

        IPoint location { get; }
        ISize size { get; }

        void inflate(double dx, double dy);

        void offset(double dx, double dy);
    }
}
