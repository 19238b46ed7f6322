namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// parallel axis's option.
    /// options apply to the 'xAxis' of parallel coordinate system.
    /// </summary>
    public interface IParallelAxisOption : IAxisOption
    {
        /// <summary>
        /// specify where the element of xAxis is layout in x direction relative to the plot element of yAxis.
        /// ratio of border of plot element of yAxis in x direction.
        /// </summary>
        double? xDirectionViewSize { get; set; }

        /// <summary>
        /// Specifies the position of the axis title.
        /// Specifies the alignment of the axis title relative to a tick list.
        /// </summary>
        TitlePosition titlePosition { get; set; }

        /// <summary>
        /// Specifies the offset along the direction of tick lines between element of xAxis and the plot element of yAxis.
        /// </summary>
        double? titleGap { get; set; }
    }
}
