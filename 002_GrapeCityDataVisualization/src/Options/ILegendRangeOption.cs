namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// legend range option.
    /// </summary>
    public interface ILegendRangeOption : IOption
    {
        /// <summary>
        /// Specify the title of a range.
        /// </summary>
        string title { get; set; }  // "> 30"

        /// <summary>
        /// Specify if it's horizontalSingleContinuous, the upper bound of this color range;
        ///      else ignored.
        /// </summary>
        double? to { get; set; }
    }
}
