using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents linear gradient option.
    /// </summary>
    public interface ILinearGradientOption : IColorOption
    {
        /// <summary>
        /// angles to the positive x-axis, and the unit is degree.
        /// - 0: from left to right
        /// - 90: from bottom to top
        /// - 180: from right to left
        /// - 270: from top to bottom
        /// </summary>
        double? angle { get; set; }

        /// <summary>
        /// color collection.
        /// </summary>
        List<IColorStopOption> colorStops { get; set; }
    }
}
