/*
 * Sorting policy for range legends that only reverses or keeps the current order of legend item
 * views. build accepts only the range data point itemized model and the merged range model, so one
 * shared instance serves as both builder and policy.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart {
    public class _RangeLegendItemSortingPolicy : ILegendItemSortingPolicy, ILegendItemSortingPolicyBuilder {
        public static readonly _RangeLegendItemSortingPolicy _defaultLegendItemSortingPolicy = new _RangeLegendItemSortingPolicy();

        protected _RangeLegendItemSortingPolicy() {
        }

        public ILegendItemSortingPolicy? build(ILegendDataModel model) {
            // Any other model gets null, leaving the choice to later builders.
            if(model is _RangeDataPointItemizedLegendDataModel || model is _MergedRangeLegendDataModel){
                return this;
            }
            return null;
        }

        public List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option) {
            var sortOrder = option.sortOrder;
            // desc and none both reverse the list in place, while asc and any other value keep the
            // incoming order; titles are never compared.
            switch (sortOrder) {
                case SortOrder.desc:
                    ArrayExtension.reverse(itemViews);
                    break;
                case SortOrder.none:
                    ArrayExtension.reverse(itemViews);
                    break;
            }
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
