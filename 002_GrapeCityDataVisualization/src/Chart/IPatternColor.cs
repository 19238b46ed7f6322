/*
 * A color made from a background color and a list of styled paths that form the pattern.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPatternColor : IColor, IEquatable<IColor>
    {
        IColor backgroundColor { get; }
        List<IPathWithStyle> pattern { get; }
    }
}
