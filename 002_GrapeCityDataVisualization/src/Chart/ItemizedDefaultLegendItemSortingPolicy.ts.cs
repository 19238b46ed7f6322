/*
 * Picks the fallback order for legend entries of itemized legends. build accepts only
 * IItemizedLegendDataModel models and returns null for any other model. sort reorders the item
 * views by the legend option's sortOrder and returns the same list object it was given. One shared
 * instance serves as both the builder and the policy.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLegendItemSortingPolicy : ILegendItemSortingPolicy, IQueryInterface, ILegendItemSortingPolicyBuilder
    {
        /// <summary>
        /// Shared instance; because the constructor is protected, outside code can get the object
        /// only through this field.
        /// </summary>
        public static readonly _DefaultLegendItemSortingPolicy _defaultLegendItemSortingPolicy = new _DefaultLegendItemSortingPolicy();
        protected _DefaultLegendItemSortingPolicy()
        {
        }

        public ILegendItemSortingPolicy build(ILegendDataModel model)
        {
            if (model is IItemizedLegendDataModel)
            {
                return this;
            }
            return null;
        }

        public List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option)
        {
            switch (option.sortOrder)
            {
                case SortOrder.None:
                    break;
                case SortOrder.Reversed:
                    ArrayExtension.reverse(itemViews);
                    break;
                case SortOrder.Ascending:
                    // A null title compares as an empty string, so items without titles still take
                    // part in the ordering.
                    ArrayExtension.sort(itemViews, (a, b) => StringExtension.localeCompare(a._getTitle() ?? "", b._getTitle() ?? ""));
                    break;
                case SortOrder.Descending:
                    // Swapping a and b inverts the comparison, which gives descending order with
                    // the same title rules.
                    ArrayExtension.sort(itemViews, (a, b) => StringExtension.localeCompare(b._getTitle() ?? "", a._getTitle() ?? ""));
                    break;
            }

            return itemViews;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only this exact name is answered; any other name yields null.
            if (name == "_DefaultItemizedLegendSortingPolicy")
            {
                return this;
            }
            return null;
        }
    }
}
