/*
 * Mutable rectangle: left, top, width and height are redeclared with setters, alongside read-only
 * location, center and size, inflate and offset by dx and dy, cloning and equality.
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
        IPoint center { get; }
        ISize size { get; }

        void inflate(double dx, double dy);
        void offset(double dx, double dy);
    }
}
