/*
 * Sorting policy for range legends. build accepts only _RangeDataPointItemizedLegendDataModel and
 * _MergedRangeLegendDataModel models. sort keeps the incoming order for Descending and reverses it
 * for Ascending, returning the same list object it received.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _RangeLegendItemSortingPolicy : ILegendItemSortingPolicy, IQueryInterface, ILegendItemSortingPolicyBuilder
    {
        public static readonly _RangeLegendItemSortingPolicy _defaultLegendItemSortingPolicy = new _RangeLegendItemSortingPolicy();
        protected _RangeLegendItemSortingPolicy()
        {
        }

        public ILegendItemSortingPolicy build(ILegendDataModel model)
        {
            if (model is _RangeDataPointItemizedLegendDataModel || model is _MergedRangeLegendDataModel)
            {
                return this;
            }
            return null;
        }

        public List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option)
        {
            // Other sort orders, such as None or Reversed, match no case and leave the list as
            // given.
            switch (option.sortOrder)
            {
                case SortOrder.Descending:
                    break;
                case SortOrder.Ascending:
                    ArrayExtension.reverse(itemViews);
                    break;
            }

            return itemViews;
        }

        public IQueryInterface queryInterface(string name)
        {
            // Only this exact name is answered; any other name yields null.
            if (name == "_RangeOverlayItemizedLegendSortingPolicy")
            {
                return this;
            }
            return null;
        }
    }
}
