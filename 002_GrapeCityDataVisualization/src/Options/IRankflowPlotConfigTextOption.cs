namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// rankflow text option.
    /// </summary>
    public interface IRankflowPlotConfigTextOption : IPlotConfigTextOption
    {
        /// <summary>
        /// the width of null area.
        /// </summary>
        System.Nullable<double> width { get; set; }
        /// <summary>
        /// the height of null area.
        /// </summary>
        System.Nullable<double> height { get; set; }
        /// <summary>
        /// display null rankflow label or not.
        /// </summary>
        bool showNullRankflowLabel { get; set; }
    }
}
