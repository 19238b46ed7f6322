/*
 * A color with a type, comparable for equality with other colors.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IColor : IEquatable<IColor>
    {
        ColorType type { get; }
    }
}
