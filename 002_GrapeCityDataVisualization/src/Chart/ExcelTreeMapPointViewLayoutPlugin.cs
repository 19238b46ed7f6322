/*
 * Supplies layout rules for tree map points in hierarchical plots. The builder returns this same
 * instance only for plot views that are both hierarchical and tree map views, and the policy then
 * decides which points to drop and how much weight each kept point gets. Both decisions read the
 * point's data summary value, so every point that survives the filter is laid out with a positive
 * weight. Other point view types are always filtered out and weigh zero.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class ExcelTreeMapPointViewLayoutPlugin : IHierarchicalPointViewLayoutPolicy, IHierarchicalPointViewLayoutPolicyBuilder, IQueryInterface, IPlugin
    {
        public static readonly ExcelTreeMapPointViewLayoutPlugin defaultPlugin = new ExcelTreeMapPointViewLayoutPlugin();

        public ExcelTreeMapPointViewLayoutPlugin()
        {
            this.name = "DataVisualization._plugin.excel._treeMapPointViewLayout";
            this.type = "hierarchicalPlot.pointView.layout.policy";
            this.priority = GrapeCity.DataVisualization.Chart._Plugin_Priority._EXCEL + 4;
        }

        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }

        /// <summary>
        /// Returns true to drop a point. That covers any view that is not a tree map view, a
        /// keyless tree map point at depth 2 or more, and a point whose summary value is 0.0 or
        /// below. For example, a keyed point at depth 3 with value 5.0 is kept, while the same
        /// point with value -1.0 is dropped.
        /// </summary>
        public bool _shouldFilter(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView target)
            {
                if (target._key() == null && target._depth() > 1)
                {
                    return true;
                }

                if (this._getValue(target) <= 0.0)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives the same value the filter tested, so a kept point's weight is always above zero.
        /// </summary>
        public double _getLayoutVisualValue(IHierarchicalPointView pointView)
        {
            if (pointView is ITreeMapPointView target)
            {
                return this._getValue(target);
            }
            return 0.0;
        }

        private double _getValue(ITreeMapPointView pointView)
        {
            return pointView._getDataSummaryValue();
        }

        /// <summary>
        /// Returns the shared instance rather than a new policy. Any other plot view gets null.
        /// </summary>
        public IHierarchicalPointViewLayoutPolicy _buildHierarchicalPointViewLayoutPolicy(IPlotView plotView)
        {
            if (plotView is IHierarchicalPlotView && plotView is ITreeMapPlotView)
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Name matching is exact and case-sensitive. Any other name returns null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "dataVisualization.plugin.hierarchicalPlot.pointView.layout" || name == "dataVisualization.plugin.treeMapPlot.excel" || name == "unreadable.queryInterface.excelTreeMapLayout.3")
            {
                return this;
            }
            else
            {
                return null;
            }
        }
    }
}
