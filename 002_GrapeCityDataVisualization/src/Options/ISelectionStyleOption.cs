namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Represents style option collection while selecting.
    /// </summary>
    public interface ISelectionStyleOption : IDataPointStyleOption
    {
        /// <summary>
        /// Specifies whether add an adorner to the data point.
        /// </summary>
        bool adorners { get; set; }
    }
}
