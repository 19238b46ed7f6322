/*
 * Pairs a settable style with a settable path content string, and compares against other
 * IPathWithStyle values through IEquatable.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPathWithStyle : IEquatable<IPathWithStyle>
    {
        IStyle style { get; set; }
        string content { get; set; }
    }
}
