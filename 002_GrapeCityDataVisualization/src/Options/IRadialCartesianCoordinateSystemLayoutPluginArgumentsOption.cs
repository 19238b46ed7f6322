using System;

namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// radial cartesian coordinate system layout plugin option.
    /// </summary>
    public interface IRadialCartesianCoordinateSystemLayoutPluginArgumentsOption : IOption
    {
        /// <summary>
        /// the radius of the chart.
        /// null: such as gauge, funnel, wordCloud.
        /// </summary>
        Nullable<double> radius { get; set; }
    }
}
