/*
 * Queryable policy that returns legend item views in sorted order for a plot area under a legend
 * option.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public interface ILegendItemSortingPolicy : IQueryInterface
    {
        List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews,
            ILegendOption option);
    }
}
