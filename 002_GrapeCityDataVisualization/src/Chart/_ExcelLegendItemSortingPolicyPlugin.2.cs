/*
 * Orders legend items for color legends in an Excel-like way. `sort` first pulls together the
 * items whose plot draws bars nested inside categories, reversing each such group in place. It
 * then applies the legend's sort order. Nesting depends on the plot's type, its axis mode, whether
 * its axes are swapped, the group of its first details encoding and the legend position. The
 * object acts as its own builder and answers `queryInterface` for both the builder and the policy
 * names.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ExcelLegendItemSortingPolicyPlugin : ILegendItemSortingPolicy, IQueryInterface, ILegendItemSortingPolicyBuilder, IPlugin
    {
        static public readonly _ExcelLegendItemSortingPolicyPlugin _defaultPlugin = new _ExcelLegendItemSortingPolicyPlugin();

        public _ExcelLegendItemSortingPolicyPlugin()
        {
            // Name "Excel", priority 5, and plugin type "LegendItemSortingPolicy" are fixed for
            // every instance.
            name = ("Excel");
            priority = (5);
            type = ("LegendItemSortingPolicy");
        }

        /// <summary>
        /// Declines, by returning null, any model that is not itemized or whose legend type is not
        /// Color, so another policy can handle it.
        /// </summary>
        public ILegendItemSortingPolicy build(ILegendDataModel model)
        {
            if (model is IItemizedLegendDataModel && _LegendUtility._isType(model, LegendType.Color))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Items that are not nested keep their relative order in the result. Nested items are
        /// grouped by their first related plot definition, and each group is inserted, reversed, at
        /// the slot where its first item appeared among the non-nested items. For example [X, A1,
        /// Y, A2], where A1 and A2 share plot P, gives [X, Y] with P recorded at index 1. Inserting
        /// A2 and then A1 then gives [X, A2, A1, Y].
        /// </summary>
        private List<ILegendItemView> _sortByNestedCategory(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option)
        {
            List<Item_P_Index> item_p_indexs = new List<Item_P_Index>();
            List<ILegendItemView> reorderedItemViews = new List<ILegendItemView>();

            for (var i = 0; i < itemViews.Count; i++)
            {
                var itemView = itemViews.get(i);
                if (!_containsNested(plotAreaView, itemView, option))
                {
                    //independent item
                    reorderedItemViews.Add(itemView);
                    continue;
                }

                bool isAppend = false;
                var plotDefinition = itemView._data._relatedPlotDefinition(plotAreaView).get(0);
                foreach (var item_p_index in item_p_indexs)
                {
                    if (item_p_index.plotDef == plotDefinition)
                    {
                        item_p_index.items.push(itemView);
                        isAppend = true;
                        break;
                    }
                }
                if (isAppend) { continue; }

                var itemsInCategory = new List<ILegendItemView>();
                // The index is the count of non-nested items seen so far, which marks where this
                // group will later be spliced in.
                item_p_indexs.Add(new Item_P_Index(plotDefinition, reorderedItemViews.Count, itemsInCategory));

                itemsInCategory.Add(itemView);
            }

            // Every inserted item shifts later positions by one. Groups are visited in order of
            // first appearance, so adding the running count to each recorded index keeps later
            // groups in their intended slots.
            int delCount = 0;
            foreach (var item_p_index in item_p_indexs)
            {
                // Reversing and then inserting each item one slot after the previous places the
                // group in reversed order.
                item_p_index.items.reverse();
                foreach (var item in item_p_index.items)
                {
                    reorderedItemViews.splice(item_p_index.index + delCount, 0, item);
                    ++delCount;
                }
            }

            return reorderedItemViews;
        }

        private bool _containsNested(IPlotAreaView plotAreaView, ILegendItemView itemView, ILegendOption option)
        {
            // An item with no related plot definition is never nested.
            if (itemView._data._relatedPlotDefinition(plotAreaView).Count == 0)
            {
                return false;
            }

            var def = itemView._data._relatedPlotDefinition(plotAreaView).get(0);
            if (def != null)
            {
                var position = _getPosition(plotAreaView, option);
                return _isNested(def, position);
            }

            return false;
        }

        /// <summary>
        /// The legend position comes from the first place that sets it: the legend option, then the
        /// plot area's legend option, then the top-level config's legend option. If none sets it,
        /// it falls back to Top.
        /// </summary>
        private LegendPosition _getPosition(IPlotAreaView plotAreaView, ILegendOption option)
        {
            LegendPosition? position = option.position;
            if (position == null)
            {
                var plotAreaOption = plotAreaView._getDefinition()._plotAreaOption.legend;
                if (plotAreaOption != null)
                {
                    position = plotAreaOption.position;
                }
            }
            if (position == null)
            {
                var dvConfigOption = plotAreaView._getDefinition()._getDvConfigOption().legend;
                if (dvConfigOption != null)
                {
                    position = dvConfigOption.position;
                }
            }
            return _EnumExtension._toNonNullEnum(position, LegendPosition.Top);
        }

        private bool _isNested(IPlotDefinition plotDefinition, LegendPosition position)
        {
            var isNested = false;
            var type = plotDefinition._getType();
            var axisMode = plotDefinition._plotConfigOption.axisMode;
            var swapAxes = plotDefinition._plotConfigOption.swapAxes;
            var detailsEncodingOption = plotDefinition._plotOption.encodings.details;
            // This is null when there are no details encodings or the first one is null, and then
            // none of the group comparisons below match.
            Group? detailEncodingGroup = (detailsEncodingOption != null && detailsEncodingOption.Count > 0 && detailsEncodingOption.get(0) != null) ? (Group?)detailsEncodingOption.get(0).group : null;

            // Only Cartesian plots can be nested.
            if (axisMode != AxisMode.Cartesian) { return isNested; }

            if (type == _PlotType.bar)
            {
                // A swapped bar plot with stacked details counts as nested whatever the legend
                // position.
                if (swapAxes && detailEncodingGroup == Group.Stack)
                {
                    isNested = true;
                }
                if (!swapAxes && detailEncodingGroup == Group.Cluster)
                {
                    // For an unswapped clustered bar, nesting applies only when the legend sits at
                    // the top or bottom.
                    isNested = (position == LegendPosition.Bottom || position == LegendPosition.Top);
                }
            }
            if (type == _PlotType.barStacked)
            {
                if (!swapAxes && detailEncodingGroup == Group.Cluster)
                {
                    isNested = (position == LegendPosition.Bottom || position == LegendPosition.Top);
                }
            }
            if (type == _PlotType.barPercent)
            {
                if (!swapAxes && detailEncodingGroup == Group.Cluster)
                {
                    isNested = (position == LegendPosition.Bottom || position == LegendPosition.Top);
                }
            }

            return isNested;
        }

        public List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option)
        {
            // Grouping runs before the sort order. Ascending and Descending then reorder the whole
            // list by title, and Reversed flips the grouped list.
            itemViews = _sortByNestedCategory(plotAreaView, itemViews, option);

            var sortOrder = option.sortOrder;
            switch (sortOrder)
            {
                case SortOrder.Reversed:
                    itemViews.reverse();
                    break;
                case SortOrder.Ascending:
                    itemViews.sort(
                        (a, b) =>
                        {
                            return a._getTitle().localeCompare(b._getTitle());
                        }
                        );
                    break;
                case SortOrder.Descending:
                    itemViews.sort(
                        (a, b) =>
                        {
                            // Multiplying by -1 inverts the locale comparison to give descending
                            // order.
                            return a._getTitle().localeCompare(b._getTitle()) * -1;
                        }
                        );
                    break;
                default:
                    break;
            }
            return itemViews;
        }
        
        public string name { get; private set; }
        public string type { get; private set; }
        public double priority { get; private set; }
        
        /// <summary>
        /// Any name other than these two yields null.
        /// </summary>
        public IQueryInterface queryInterface(string name)
        {
            if (name == "ILegendItemSortingPolicyBuilder")
            {
                return this;
            }
            if (name == "ILegendItemSortingPolicy")
            {
                return this;
            }
            return null;
        }

        // plot type names this policy tells apart; only "bar" is named elsewhere (PlotTypes.Bar)
        private static class _PlotType
        {
            public const string bar = PlotTypes.Bar;
            public const string barStacked = "barStacked";
            public const string barPercent = "barPercent";
        }
    }

    /// <summary>
    /// Records one nested group: its plot definition, its insertion index among the non-nested
    /// items, and its items in order of appearance.
    /// </summary>
    internal class Item_P_Index
    {
        public Item_P_Index(IPlotDefinition plotDef, int index, List<ILegendItemView> items)
        {
            this.plotDef = plotDef;
            this.index = index;
            this.items = items;
        }

        public IPlotDefinition plotDef { get; private set; }
        public int index { get; private set; }
        public List<ILegendItemView> items { get; private set; }
    }
}
