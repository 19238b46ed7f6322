namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// argument of reference line overlay's argument option.
    /// </summary>
    public interface IReferenceLineOverlayArgumentsOption : IOption
    {
        /// <summary>
        /// used to calculate a value that by multiplying the standard deviation by a factor k and adding or subtracting the result from the mean.
        /// typical values for k: 1 (68%), 2 (95%), and 3 (99.7%).
        /// </summary>
        double k { get; set; }
        /// <summary>
        /// means that a standard deviation uses sample statistics,population means that a standard deviation uses population statistics.
        /// </summary>
        PercentileType percentileType { get; set; }
    }
}
