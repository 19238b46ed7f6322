/*
 * Orders legend items for ordinal, itemized legends, and acts as both the builder plugin and the
 * sorting policy it returns. sort first gathers items whose plot is drawn in reverse: it moves
 * each such plot's items to where that plot's first item sat and flips their order. It then
 * applies the legend's sortOrder on top of that. The reverse test depends on the plot's axis mode,
 * chart type, swapAxes flag and first details group. For some cases it also depends on the legend
 * position, which is resolved through a fallback chain of options.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelLegendItemSortingPolicyPlugin : ILegendItemSortingPolicy, IQueryInterface, ILegendItemSortingPolicyBuilder, IPlugin
    {
        /// <summary>
        /// Shared instance. The class holds no per-call state, so one object can serve every build
        /// and sort call.
        /// </summary>
        public static readonly _ExcelLegendItemSortingPolicyPlugin _defaultPlugin = new _ExcelLegendItemSortingPolicyPlugin();

        /// <summary>
        /// Registered under the name "excel" for the "beforeLayout" stage with priority 0.
        /// </summary>
        public _ExcelLegendItemSortingPolicyPlugin()
        {
            this.name = "excel";
            this.type = "beforeLayout";
            this.priority = 0;
        }
        /// <summary>
        /// Returns itself only for itemized legends of ordinal type; null tells the caller this
        /// policy does not apply.
        /// </summary>
        public ILegendItemSortingPolicy build(ILegendDataModel model)
        {
            if (model is IItemizedLegendDataModel && _LegendUtility._isType(model, LegendType.ordinal))
            {
                return this;
            }

            return null;
        }
        /// <summary>
        /// Example: items A(plot p1, reversed), B(normal), C(p1, reversed), D(p2, reversed). The
        /// loop leaves result [B], with p1 {order 0, [A,C]} and p2 {order 1, [D]}. p1 is flipped to
        /// [C,A] and spliced in at 0 and 1, giving [C,A,B] with offset 2. D is spliced in at 1+2=3,
        /// giving [C,A,B,D].
        /// </summary>
        private List<ILegendItemView> _groupItemViewsByPlot(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option)
        {
            var plotOrders = new List<_LegendItemViewPlotOrder>();
            var result = new List<ILegendItemView>();
            for (var index = 0; index < itemViews.Count; index++)
            {
                var itemView = itemViews[index];
                if (!this._isReversedItemView(plotAreaView, itemView, option))
                {
                    result.push(itemView);
                    continue;
                }
                var found = false;
                // Only reached when the list is non-empty, because _isReversedItemView returns
                // false for an empty one.
                var plotDefinition = itemView._data._relatedPlotDefinition(plotAreaView)[0];
                foreach (var plotOrder in plotOrders)
                {
                    if (plotOrder.plotDefinition == plotDefinition)
                    {
                        plotOrder.itemViews.push(itemView);
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    continue;
                }
                var groupedItemViews = new List<ILegendItemView>();
                groupedItemViews.push(itemView);
                // order is the count of non-reversed items placed so far, meaning the slot this
                // group occupies among them.
                plotOrders.push(new _LegendItemViewPlotOrder(plotDefinition, result.Count, groupedItemViews));
            }

            // offset counts items already spliced in, so later groups shift past earlier
            // insertions.
            var offset = 0;
            foreach (var plotOrder in plotOrders)
            {
                plotOrder.itemViews.reverse();
                foreach (var groupedItemView in plotOrder.itemViews)
                {
                    result.splice(plotOrder.order + offset, 0, groupedItemView);
                    offset += 1;
                }
            }
            return result;
        }
        /// <summary>
        /// Only the first related plot definition decides; no related plot, or a null first entry,
        /// means not reversed.
        /// </summary>
        private bool _isReversedItemView(IPlotAreaView plotAreaView, ILegendItemView itemView, ILegendOption option)
        {
            var plotDefinitions = itemView._data._relatedPlotDefinition(plotAreaView);
            if (plotDefinitions.Count == 0)
            {
                return false;
            }
            var plotDefinition = plotDefinitions[0];
            if (plotDefinition != null)
            {
                return this._isReversedPlot(plotDefinition, this._getLegendPosition(plotAreaView, option));
            }
            return false;
        }
        /// <summary>
        /// Position comes from the legend option, then the plot area's legend, then the config
        /// legend, and defaults to right when none sets it.
        /// </summary>
        private LegendPosition _getLegendPosition(IPlotAreaView plotAreaView, ILegendOption option)
        {
            var position = option.position;
            if (!position.HasValue)
            {
                var plotAreaLegend = plotAreaView._getDefinition()._plotAreaOption.legend;
                if (plotAreaLegend != null)
                {
                    position = plotAreaLegend.position;
                }
            }
            if (!position.HasValue)
            {
                var configLegend = plotAreaView._getDefinition()._getDvConfigOption().legend;
                if (configLegend != null)
                {
                    position = configLegend.position;
                }
            }
            return _EnumExtension._toNonNullEnum(position, LegendPosition.right);
        }
        /// <summary>
        /// Only cartesian bar, funnel and heatMap plots can be reversed. A bar with swapped axes
        /// and an overlay group is always reversed. An unswapped stacked bar, funnel or heatMap is
        /// reversed only when the legend is at the left or right. With no details entry, group is
        /// null and no case matches.
        /// </summary>
        private bool _isReversedPlot(IPlotDefinition plotDefinition, LegendPosition position)
        {
            var reversed = false;
            var chartType = plotDefinition._getType();
            var axisMode = plotDefinition._plotConfigOption.axisMode;
            var swapAxes = plotDefinition._plotConfigOption.swapAxes;
            var details = plotDefinition._plotOption.encodings.details;
            var group = (details != null && details.Count != 0 && details[0] != null) ? details[0].group : (Group?)null;
            if (axisMode == AxisMode.cartesian)
            {
                if (chartType == ChartTypes.bar)
                {
                    if (swapAxes && group == Group.overlay)
                    {
                        reversed = true;
                    }
                    else if (!swapAxes && group == Group.stacked)
                    {
                        reversed = position == LegendPosition.left || position == LegendPosition.right;
                    }
                }
                else if (chartType == ChartTypes.funnel)
                {
                    if (!swapAxes && group == Group.stacked)
                    {
                        reversed = position == LegendPosition.left || position == LegendPosition.right;
                    }
                }
                else if (chartType == ChartTypes.heatMap)
                {
                    if (!swapAxes && group == Group.stacked)
                    {
                        reversed = position == LegendPosition.left || position == LegendPosition.right;
                    }
                }
            }
            return reversed;
        }
        /// <summary>
        /// Grouping always runs first. reversed then flips the whole list, ascending and descending
        /// order by title with localeCompare, and any other sortOrder keeps the grouped order.
        /// </summary>
        public List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option)
        {
            itemViews = this._groupItemViewsByPlot(plotAreaView, itemViews, option);
            switch (option.sortOrder)
            {
                case SortOrder.reversed:
                    itemViews.reverse();
                    break;
                case SortOrder.ascending:
                    itemViews.sort((a, b) => a._getTitle().localeCompare(b._getTitle()));
                    break;
                case SortOrder.descending:
                    itemViews.sort((a, b) => a._getTitle().localeCompare(b._getTitle()) * -1);
                    break;
            }
            return itemViews;
        }

        public string name { get; private set; }

        public string type { get; private set; }

        public double priority { get; private set; }

        /// <summary>
        /// Answers for both the policy and the plugin interface names with this object; any other
        /// name gets null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendItemSortingPolicy")
            {
                return this;
            }
            if (name == "ILegendItemSortingPolicyPlugin")
            {
                return this;
            }
            return null;
        }
    }
}
