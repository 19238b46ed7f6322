/*
 * Pairs a content string with a style; both are settable and instances compare for equality.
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
