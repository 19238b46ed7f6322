namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// value axis extra space option.
    /// </summary>
    public interface IPointSpacePolicyPluginArgumentsOption : IOption
    {
        /// <summary>
        /// the extra space for value axis.
        /// </summary>
        double space { get; set; }
    }
}
