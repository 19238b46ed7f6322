namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// gradient position option.
    /// </summary>
    public interface IGradientPositionOption : IOption
    {
        /// <summary>
        /// keyword for gradient position, which is relative to plot element.
        /// left-top, top, right-top, right, right-bottom, bottom, left-bottom, and left.
        /// </summary>
        GradientPositionKeyword keyword { get; set; }

        /// <summary>
        /// offset distance for gradient position.
        /// </summary>
        double offset { get; set; }
    }
}
