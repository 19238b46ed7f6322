namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// path config include style and content options.
    /// </summary>
    public interface IPathWithStyleOption : IOption
    {
        /// <summary>
        /// style config.
        /// </summary>
        IStyleOption style { get; set; }
        /// <summary>
        /// path.
        /// </summary>
        string content { get; set; }
    }
}
