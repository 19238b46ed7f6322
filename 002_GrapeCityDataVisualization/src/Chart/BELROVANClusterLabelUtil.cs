/*
 * Turns a stacked bar plot into label clusters and works out where their labels go.
 * extractStackClusterView groups the plot's points by x value index, in the order each index first
 * appears, and wraps each group as a radial or rectangular stack cluster depending on the axis
 * mode. The x-axis helpers pass the cluster's top point to BELROVANLabelUtil. The y-axis helpers
 * work from the sign of the cluster's sum and whether the y scale is reversed.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class BELROVANClusterLabelUtil
    {
        public static double xAxisPositionValue(IStackClusterView view, DataLabelAxisPlacement placement)
        {

            return BELROVANLabelUtil.xAxisPositionValue(view._top(), placement);
        }

        /// <summary>
        /// Center placement always gives 0. Otherwise the result is -1 or 1, chosen from the
        /// negative-sum flag and whether the placement is Far. A reversed y scale inverts the flag
        /// before the two are combined.
        /// </summary>
        public static double yAxisPositionValue(IStackClusterView view, DataLabelAxisPlacement placement)
        {
            if (placement == DataLabelAxisPlacement.Center)
            {
                return 0;
            }
            Boolean flag = view._sum() < 0;
            if (view._plotView()._yAxisView()._scaleModel._getReversed())
            {
                return BELROVANLabelUtil.xor(flag == false, DataLabelAxisPlacement.Far == placement) ? -1 : 1;
            }
            else
            {
                return BELROVANLabelUtil.xor(flag, DataLabelAxisPlacement.Far == placement) ? -1 : 1;
            }
        }

        /// <summary>
        /// Gives 1 for a negative sum on a normal scale and -1 otherwise, and a reversed scale
        /// swaps the two. For example, a sum of -3 on a reversed axis sets the flag to true and
        /// then inverts it, giving -1.
        /// </summary>
        public static double yAxisFarDirection(IStackClusterView view)
        {
            Boolean flag = view._sum() < 0;
            if (view._plotView()._yAxisView()._scaleModel._getReversed())
            {
                flag = (flag == false);
            }
            return flag ? 1 : -1;
        }

        public static double xAxisFarDirection(IStackClusterView view)
        {
            return BELROVANLabelUtil.xAxisFarDirection(view._top());
        }

        /// <summary>
        /// Returns null when the plot is not stacked, is not a bar plot, or has no points. Radial
        /// and Polygonal axis modes produce _StackRadialBarCluster, and every other mode produces
        /// _StackBarCluster.
        /// </summary>
        public static List<IStackClusterView> extractStackClusterView(ICartesianPlotView plotView)
        {
            if (plotView._isStack())
            {
                if (plotView is IBarCartesianPlotView barCartesianPlotView)
                {
                    var clusters = _groupPointsByXValueIndex(barCartesianPlotView);

                    if (clusters == null)
                    {
                        return null;
                    }

                    AxisMode axisMode = barCartesianPlotView._getCartesianPlotDefinition()._getAxisMode();

                    if (axisMode == AxisMode.Radial || axisMode == AxisMode.Polygonal)
                    {
                        return clusters.map(cluster => (IStackClusterView)new _StackRadialBarCluster(barCartesianPlotView, cluster));
                    }

                    return clusters.map(cluster => (IStackClusterView)new _StackBarCluster(barCartesianPlotView, cluster));
                }
            }

            return null;
        }

        private static List<List<ICartesianPointView>> _groupPointsByXValueIndex(ICartesianPlotView plotView)
        {
            _Map<double?, List<ICartesianPointView>> map = new _Map<double?, List<ICartesianPointView>>();
            List<double?> keys = new List<double?>();
            foreach (ICartesianPointView item in plotView._getCartesianPointViews())
            {
                double? n = item._getXValueIndex();
                List<ICartesianPointView> list = map._get(n);
                if (list == null)
                {
                    list = new List<ICartesianPointView>();
                    map._set(n, list);
                    keys.push(n);
                }
                list.push(item);
            }
            // An empty plot yields null rather than an empty list, and callers of
            // extractStackClusterView receive that null as is.
            if (keys.Count > 0)
            {
                return keys.map(key => map._get(key));
            }
            return null;
        }
    }

}
