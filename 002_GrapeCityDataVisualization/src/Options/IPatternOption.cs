using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents pattern option.
    /// </summary>
    public interface IPatternOption : IColorOption
    {
        /// <summary>
        /// background color.
        /// </summary>
        IColorOption color { get; set; }
        /// <summary>
        /// pattern array.
        /// </summary>
        List<IPathWithStyleOption> pattern { get; set; }
    }
}
