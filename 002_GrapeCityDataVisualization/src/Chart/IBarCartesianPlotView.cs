/*
 * Declares a bar plot view in a Cartesian chart. It covers pie detection, cluster widths, bar
 * geometry values, stacked values per point, the point view renderer and the point space policy.
 * Cluster groups are passed as a map from string to a map from string to double, which is first
 * reset and then analysed.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public interface IBarCartesianPlotView : ICartesianPlotView,
        IWithLabelViewTraversal,
        Options.IWithDataPointStyleOption,
        Options.IWithSelectedStyleOption,
        Options.IWithUnselectedStyleOption,
        Options.IWithHoverStyleOption
    {
        bool _isPie();



        /// <summary>
        /// The name carries a double underscore. It returns a nullable width for one data series.
        /// </summary>
        double? __getClusterWidth(ICartesianSeriesData dataSeries);

        double _barWidth();

        double _barTop();

        double _barBottom();

        double _neckHeight();

        /// <summary>
        /// Derives a nullable width from a cluster count and a bar width.
        /// </summary>
        double? _getWidth(double clusterCount, double barWidth);

        bool _isRectangleBar();

        /// <summary>
        /// Both methods take the same nested map of cluster groups.
        /// </summary>
        void _resetClusterGroups(_Map<string, _Map<string, double>> clusterGroups);

        void _analysisClusterGroups(_Map<string, _Map<string, double>> clusterGroups);

        /// <summary>
        /// Returns nullable stacked values for one bar point view.
        /// </summary>
        System.Collections.Generic.List<double?> _getStackedValueByPoint(IBarCartesianPointView pointView);

        IViewRender _getBarPointViewRender();

        IPointSpacePolicy _getPointSpacePolicy();
    }
}
