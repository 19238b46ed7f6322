using System.Collections.Generic;
using GrapeCity.DataVisualization.Drawing;
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _DefaultLegendItemSortingPolicy : ILegendItemSortingPolicy, IQueryInterface, ILegendItemSortingPolicyBuilder
    {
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
                case SortOrder.Descending:
                    break;
                case SortOrder.Ascending:
                    ArrayExtension.reverse(itemViews);
                    break;
                case SortOrder.ascendingByValue:
                    ArrayExtension.sort(itemViews, (a, b) => StringExtension.localeCompare(a.title ?? "", b.title ?? ""));
                    break;
                case SortOrder.descendingByValue:
                    ArrayExtension.sort(itemViews, (a, b) => StringExtension.localeCompare(b.title ?? "", a.title ?? ""));
                    break;
            }

            return itemViews;
        }

        public IQueryInterface queryInterface(string name)
        {
            if (name == "_DefaultItemizedLegendSortingPolicy")
            {
                return this;
            }
            return null;
        }
    }
}
