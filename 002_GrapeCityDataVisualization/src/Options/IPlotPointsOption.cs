using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot points' option.
    /// </summary>
    public interface IPlotPointsOption : IOption
    {
        /// <summary>
        /// plots collection.
        /// </summary>
        List<IPlotOption> plots { get; set; }
        /// <summary>
        /// config info.
        /// </summary>
        IPlotPointsConfigOption config { get; set; }
    }
}
