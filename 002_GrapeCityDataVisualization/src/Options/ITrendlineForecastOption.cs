namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// Periods extend the trendline forward and backward beyond the data; both must be
    /// non-negative.
    /// </summary>
    public interface ITrendlineForecastOption : IOption
    {
        /// forecast forward interval, must greater than or equal to 0.
        double forwardPeriod { get; set; }

        /// forecast backward interval, must greater than or equal to 0.
        double backwardPeriod { get; set; }

    }
}
