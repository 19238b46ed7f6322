using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rule action option.
    /// </summary>
    public interface IRuleActionOption : IOption
    {
        /// <summary>
        /// target element name or selector.
        /// </summary>
        string targetElement { get; set; }

        /// <summary>
        /// properties for style color style symbol size info 
        /// </summary>
        List<IRuleActionPropertyOption> properties { get; set; }
    }
}
