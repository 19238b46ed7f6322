namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// series style component. it defines the display style of a series.
    /// </summary>
    public interface ISeriesStyleOption : IDataPointStyleOption
    {
        /// <summary>
        /// path to the value for which this series will be used.
        /// Only used when using layout encoding.
        /// </summary>
        string valueField { get; set; }

        /// <summary>
        /// Specifies the value for which this series is used.
        /// Only used when using shape, color encoding.
        /// </summary>
        DataValueType key { get; set; }

        /// <summary>
        /// Specifies whether to display the data point symbols.
        /// </summary>
        System.Nullable<bool> symbols { get; set; }
    }
}
