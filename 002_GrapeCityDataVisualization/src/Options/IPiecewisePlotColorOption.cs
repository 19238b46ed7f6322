using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// piecewise color options.
    /// </summary>
    public interface IPiecewisePlotColorOption : IOption
    {
        /// <summary>
        /// color ranges.
        /// </summary>
        List<IColorRangeOption> ranges { get; set; }
        /// <summary>
        /// color for out of range.
        /// </summary>
        IColorOption outOfRangeColor { get; set; }
    }
}
