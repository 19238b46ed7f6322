using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// radial gradient option.
    /// </summary>
    public interface IRadialGradientOption : IColorOption
    {
        /// <summary>
        /// the extentKeyword for radial gradient.
        /// </summary>
        GradientExtentKeyword extentKeyword { get; set; }
        /// <summary>
        /// the positions for radial gradient.
        /// </summary>
        List<IGradientPositionOption> position { get; set; }
        /// <summary>
        /// stop colors for gradient.
        /// </summary>
        List<IColorStopOption> colorStops { get; set; }
    }
}
