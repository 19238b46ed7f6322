namespace GrapeCity.DataVisualization.Options
{
    /// <summary>
    /// plot bar's config.
    /// </summary>
    public interface IPlotBarOption : IOption
    {
        /// <summary>
        /// bar's bottom width.
        /// </summary>
        System.Nullable<double> bottomWidth { get; set; }
        /// <summary>
        /// bar's top width.
        /// </summary>
        System.Nullable<double> topWidth { get; set; }
        /// <summary>
        /// the neck height ratio of funnel plot.
        /// </summary>
        System.Nullable<double> neckHeight { get; set; }
        /// <summary>
        /// bar's width.
        /// </summary>
        System.Nullable<double> width { get; set; }
        /// <summary>
        /// the overlap of bar.
        /// </summary>
        System.Nullable<double> overlap { get; set; }
        /// <summary>
        /// the bar group of a bar plot,bars will be displays in groups.
        /// </summary>
        System.Collections.Generic.List<IBarGroupOption> groups { get; set; }
        /// <summary>
        /// configs specifically for waterfall series.
        /// </summary>
        IWaterfallOption waterfall { get; set; }
        IBorderRadiusOption borderRadius { get; set; }
        System.Nullable<FunnelType> funnelType { get; set; }
    }
}
