/*
 * Mutable width and height that can be cloned, compared and used as a read-only size.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ISize : ICloneable<ISize>, IEquatable<ISize>, IReadOnlySize
    {
        double width { get; set; }
        double height { get; set; }
    }
}
