namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// A trend line fitted by the exponential moving average.
    /// </summary>
    public interface IExponentialMovingAverageTrendlineOverlayOption : ITrendlineOverlayOption
    {
        /// <summary>
        /// The number of periods the average is taken over.
        /// </summary>
        int? period { get; set; }
    }
}
