/*
 * Color made of a background color plus a list of styled paths that form its pattern.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public interface IPatternColor : IColor
    {
        IColor backgroundColor { get; }
        List<IPathWithStyle> pattern { get; } 
    }
}
