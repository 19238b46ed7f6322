namespace GrapeCity.DataVisualization.Options
{
    /// `ValueOption` relative to the size range of the chart specified content.
    public interface IValueOption : IOption
    {
        /// <summary>
        /// Says how value is read, for example as a number, a date, a percentage or pixels.
        /// </summary>
        ValueOptionType type { get; }

        double value { get; set; }

    }
}
