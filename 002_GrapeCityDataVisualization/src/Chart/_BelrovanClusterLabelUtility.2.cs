/*
 * Places data labels for stacked bar clusters by computing per-cluster axis position values and
 * far directions. x-axis values come from _BelrovanLabelUtility applied to the cluster's _top()
 * view, and y-axis values come from the sign of the cluster's _sum() and whether the y scale is
 * reversed. extractStackClusterView builds the clusters by grouping a stacked bar plot's point
 * views by x value index.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GeneralNumber = System.Nullable<double>;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanClusterLabelUtility
    {
        public static double xAxisPositionValue(IStackClusterView view, Options.DataLabelAxisPlacement placement)
        {
            return _BelrovanLabelUtility.xAxisPositionValue(view._top(), placement);
        }

        public static double yAxisPositionValue(IStackClusterView view, Options.DataLabelAxisPlacement placement)
        {
            // The opposite placement returns 0 before the sum or the axis is read.
            if (placement == Options.DataLabelAxisPlacement.opposite)
            {
                return 0;
            }

            var sum = view._sum();
            // isMinus is true when the sum is zero or positive. For example, a sum of -5 gives
            // false.
            var isMinus = sum < 0 == false;
            // A reversed y scale swaps the xor's first argument, which flips the returned sign.
            if (view._plotView()._yAxisView()._scaleModel._getReversed() == false)
            {
                return _BelrovanLabelUtility.xor(isMinus == false, Options.DataLabelAxisPlacement.center == placement) ? -1 : 1;
            }
            else
            {
                return _BelrovanLabelUtility.xor(isMinus, Options.DataLabelAxisPlacement.center == placement) ? -1 : 1;
            }
        }

        public static double yAxisFarDirection(IStackClusterView view)
        {
            var sum = view._sum();
            var isMinus = sum < 0 == false;
            // On an unreversed axis a sum of -5 gives isMinus false, so this returns 1. On a
            // reversed axis the same sum returns -1.
            if (view._plotView()._yAxisView()._scaleModel._getReversed() == false)
                return (isMinus == false) ? 1 : -1;
            else
            {
                return isMinus ? 1 : -1;
            }
        }

        public static double xAxisFarDirection(IStackClusterView view)
        {
            return _BelrovanLabelUtility.xAxisFarDirection(view._top());
        }

        public static List<IStackClusterView> extractStackClusterView(ICartesianPlotView plotView)
        {
            // Returns null for non-stacked plots and for plots that are not bar plots, so callers
            // must handle null.
            if (!plotView._isStack()) return null;
            if (plotView is IBarCartesianPlotView == false) return null;

            List<List<ICartesianPointView>> groups = null;

            var barPlotView = plotView as IBarCartesianPlotView;
            var axisMode = barPlotView._getAxisMode();
            // Both branches group points the same way; only the cluster type differs, radial for x
            // or both axis modes.
            if (axisMode == Options.AxisMode.x || axisMode == Options.AxisMode.both)
            {
                groups = makeValueClusterListByXCategory(plotView);
                if (groups == null) return null;
                return groups.map<IStackClusterView>(group => new _StackRadialBarCluster(barPlotView, group));
            }
            else
            {
                groups = makeValueClusterListByXCategory(plotView);
                if (groups == null) return null;
                return groups.map<IStackClusterView>(group => new _StackBarCluster(barPlotView, group));
            }
        }

        /// <summary>
        /// XValue を sum-key (カテゴリを合算するキー) にする場合の処理
        /// </summary>
        static List<List<ICartesianPointView>> makeValueClusterListByXCategory(ICartesianPlotView plotView)
        {
            // groupedKeyList keeps keys in first-seen order, because the map alone does not give
            // the output order.
            List<GeneralNumber> groupedKeyList = new List<GeneralNumber>();
            _Map<GeneralNumber, List<ICartesianPointView>> groupedMap = new _Map<GeneralNumber, List<ICartesianPointView>>();
            foreach (var p in plotView._getCartesianPointViews())
            {
                var key = p._getXValueIndex();
                var list = groupedMap._get(key);
                if (list == null)
                {
                    list = new List<ICartesianPointView>();
                    groupedMap._set(key, list);
                    groupedKeyList.push(key);
                }
                list.push(p);
            }
            // A plot with no point views gives null rather than an empty list. Points with x
            // indices 0, 1, 0 give [[p0, p2], [p1]].
            if (groupedKeyList.Count <= 0) return null;
            return groupedKeyList.map<List<ICartesianPointView>>(val => groupedMap._get(val));

        }
    }
}
