namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot area layout's option.
    /// </summary>
    public interface IPlotAreaLayoutOption : IOption
    {
        /// <summary>
        /// the width of columns of plot area.
        /// </summary>
        System.Collections.Generic.List<IValueOption> columnWidths { get; set; }
        /// <summary>
        /// the height of rows of plot area.
        /// </summary>
        System.Collections.Generic.List<IValueOption> rowHeights { get; set; }
    }
}
