namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// null value text info policy plugin.
    /// </summary>
    public interface INullValueTextInfoPolicyPluginArgumentsOption : IOption
    {
        /// <summary>
        /// show null or NaN.
        /// </summary>
        DataValueType value { get; set; }
    }
}
