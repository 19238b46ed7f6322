namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// range.
    /// </summary>
    public interface IRangeFieldValueEncodingOption : IValueEncodingOption
    {
        /// <summary>
        /// range's two sides.
        /// </summary>
        IRangeFieldOption field { get; set; }
        /// <summary>
        /// range value display.
        /// </summary>
        IRangeFieldOption label { get; set; }

        /// <summary>
        /// range value's aggregate method.
        /// </summary>
        Aggregate? aggregate { get; set; }

        /// <summary>
        /// result includes null or not of range's aggregate method.
        /// </summary>
        bool excludeNulls { get; set; }

        /// <summary>
        /// range's filter.
        /// </summary>
        IFilterEncodingOption filter { get; set; }
    }
}
