namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents a plot.
    /// </summary>
    public interface IPlotOption : IOption
    {
        /// <summary>
        /// plot's name.
        /// </summary>
        string name { get; set; }
        /// <summary>
        /// plot's type, if empty, default type is "cartesian", specific type such as: bar, line .
        /// </summary>
        string type { get; set; }
        /// <summary>
        /// encoding names and binding data via represent paths of field.
        /// </summary>
        IPlotEncodingsOption encodings { get; set; }
        /// <summary>
        /// config.
        /// </summary>
        IPlotConfigOption config { get; set; }
        /// <summary>
        /// plot's data source.
        /// </summary>
        string data { get; set; }
        /// <summary>
        /// PlotPointsOption.
        /// </summary>
        IPlotPointsOption points { get; set; }
    }
}
