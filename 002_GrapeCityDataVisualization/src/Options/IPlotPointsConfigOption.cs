using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot points' config.
    /// </summary>
    public interface IPlotPointsConfigOption : IOption
    {
        /// <summary>
        /// X-axises array whose measure is based on the measures of data.
        /// </summary>
        List<IAxisOption> axes { get; set; }
    }
}
