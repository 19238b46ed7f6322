/*
 * Sorting policy for itemized legends that reorders legend item views in place according to the
 * legend option's sort order. build accepts only itemized data models, so one shared instance
 * serves as both builder and policy.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _DefaultLegendItemSortingPolicy : ILegendItemSortingPolicy, ILegendItemSortingPolicyBuilder {
        public static readonly _DefaultLegendItemSortingPolicy _defaultLegendItemSortingPolicy = new _DefaultLegendItemSortingPolicy();

        protected _DefaultLegendItemSortingPolicy() {
        }

        /// <summary>
        /// Returns the shared instance for itemized models and null otherwise, so a builder
        /// collection moves on to its next builder.
        /// </summary>
        public ILegendItemSortingPolicy? build(ILegendDataModel model) {
            if(model is IItemizedLegendDataModel){
                return this;
            }
            return null;
        }

        public List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option) {
            // desc reverses the current order, asc sorts titles by locale order, none sorts them
            // in reverse locale order, and any other value leaves the list as it is.
            var sortOrder = option.sortOrder;
            switch (sortOrder) {
                case SortOrder.desc:
                    ArrayExtension.reverse(itemViews);
                    break;
                case SortOrder.asc:
                    // A null title compares as an empty string.
                    ArrayExtension.sort(itemViews, (a, b) => StringExtension.localeCompare(a._getTitle() ?? "", b._getTitle() ?? ""));
                    break;
                case SortOrder.none:
                    ArrayExtension.sort(itemViews, (a, b) => StringExtension.localeCompare(b._getTitle() ?? "", a._getTitle() ?? ""));
                    break;
            }
            // The list passed in is changed in place and then returned.
            return itemViews;
        }

        public IQueryInterface? queryInterface(string name) {
            if (name == "") {
                return this;
            }
            return null;
        }
    }
}
