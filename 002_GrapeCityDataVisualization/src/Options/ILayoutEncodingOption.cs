namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// layout option.
    /// </summary>
    public interface ILayoutEncodingOption : IEncodingOption
    {
        /// <summary>
        /// layout type.
        /// </summary>
        string type { get; set; }
    }

}
