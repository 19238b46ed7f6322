using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot area custom layout's option.
    /// </summary>
    public interface IPlotAreaCustomOption : IOption
    {
        /// <summary>
        /// Specifies the collection of  coordinate system.
        /// </summary>
        List<ICoordinateSystemOption> coordinateSystems { get; set; }
    }
}
