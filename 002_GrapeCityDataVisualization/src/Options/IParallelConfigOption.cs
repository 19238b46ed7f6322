namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// configs for "parallel" coordinate system.
    /// </summary>
    public interface IParallelConfigOption : IOption
    {
        /// <summary>
        /// Specifies the option for axis of a "parallel" coordinate system.
        /// </summary>
        IParallelAxisOption axis { get; set; }
    }
}
