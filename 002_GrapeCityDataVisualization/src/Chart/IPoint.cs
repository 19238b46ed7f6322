/*
 * Cloneable, comparable point whose new x and y setters hide the read-only members of
 * IReadOnlyPoint.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPoint : ICloneable<IPoint>, IEquatable<IPoint>, IReadOnlyPoint
    {
        new double x { get; set; }
        new double y { get; set; }
    }
}
