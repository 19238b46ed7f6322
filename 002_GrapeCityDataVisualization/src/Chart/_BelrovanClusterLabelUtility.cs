/*
 * Turns a stacked bar plot into per-category clusters and works out which way a cluster's data
 * label is offset along each axis. extractStackClusterView groups the plot's point views by x
 * value index and wraps each group in a radial or a rectangular cluster view, depending on the
 * axis mode. The y direction helpers read the cluster sum and the y axis reversal. The x helpers
 * pass the cluster's top point to the single-point label utility.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;
    using System.Collections.Generic;

    public class _BelrovanClusterLabelUtility
    {
        public static double xAxisPositionValue(IStackClusterView view, DataLabelAxisPlacement placement)
        {
            return _BelrovanLabelUtility.xAxisPositionValue(view._top(), placement);
        }

        /// <summary>
        /// Returns 0 for Center. Otherwise it returns -1 or 1 from the xor of two tests: whether
        /// the sign test on the sum matches the axis not being reversed, and whether the placement
        /// is Near. A sum of exactly 0 counts as positive.
        /// </summary>
        public static double yAxisPositionValue(IStackClusterView view, DataLabelAxisPlacement placement)
        {
            if(placement == DataLabelAxisPlacement.Center)
                return 0;
            var isPositive = !(view._sum() >= 0) == false;
            var inverse = !view._plotView()._yAxisView()._scaleModel._getReversed();
            return _BelrovanLabelUtility.xor(isPositive == inverse, DataLabelAxisPlacement.Near == placement) ?
                -1 : 1;
        }

        /// <summary>
        /// Returns 1 when the positive-sum test equals the not-reversed test, else -1. For example,
        /// a sum of -3 on a non-reversed axis compares false with true and gives -1.
        /// </summary>
        public static double yAxisFarDirection(IStackClusterView view)
        {
            var isPositive = !(view._sum() >= 0) == false;
            var inverse = !view._plotView()._yAxisView()._scaleModel._getReversed();
            var shouldTop = isPositive == inverse;
            return shouldTop ? 1 : -1;
        }

        public static double xAxisFarDirection(IStackClusterView view)
        {
            return _BelrovanLabelUtility.xAxisFarDirection(view._top());
        }

        /// <summary>
        /// Returns null when the plot is not stacked, is not a bar plot, or has no point views.
        /// </summary>
        public static List<IStackClusterView> extractStackClusterView(ICartesianPlotView plotView)
        {
            if (!plotView._isStack()) return null;
            if (!(plotView is IBarCartesianPlotView)) return null;
            List<List<ICartesianPointView>> clusters = null;
            var barPlotView = plotView as IBarCartesianPlotView;
            clusters = groupPointsByXValueIndex(barPlotView);
            if(clusters == null) return null;
            var axisMode = barPlotView._getAxisMode();
            if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)
            {
                return ArrayExtension.map<IStackClusterView, List<ICartesianPointView>>(clusters, cluster =>
                {
                    return new _StackRadialBarCluster(barPlotView, cluster);
                });
            }

            return ArrayExtension.map<IStackClusterView, List<ICartesianPointView>>(clusters, cluster =>
            {
                return new _StackBarCluster(barPlotView, cluster);
            });
        }

        /// <summary>
        /// Builds one list per distinct x value index, in the order each index first appears, with
        /// points kept in input order. Indices 0, 1, 0 give [[p0, p2], [p1]]. The keys list is what
        /// preserves that order in the result.
        /// </summary>
        private static List<List<ICartesianPointView>> groupPointsByXValueIndex(ICartesianPlotView plotView)
        {
            var groups = new _Map<double?, List<ICartesianPointView>>();
            List<double?> keys = new List<double?>();
            foreach (var pointView in plotView._getCartesianPointViews())
            {
                var xValueIndex = pointView._getXValueIndex();
                var group = groups._get(xValueIndex);
                var isNewGroup = group == null;
                if (isNewGroup)
                {
                    group = new List<ICartesianPointView>();
                    groups._set(xValueIndex, group);
                    keys.push(xValueIndex);
                }

                group.push(pointView);
            }

            var hasGroups = keys.Count > 0;
            if (hasGroups)
                return ArrayExtension.map(keys, key => groups._get(key));

            return null;
        }
    }
}
