/*
 * Orders a list of legend item views for a plot area and a legend option; a builder creates the
 * policy for a legend data model.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public interface ILegendItemSortingPolicy : IQueryInterface
	{
		List<ILegendItemView> sort(IPlotAreaView plotAreaView, List<ILegendItemView> itemViews, ILegendOption option);
	}

	public interface ILegendItemSortingPolicyBuilder : IQueryInterface
	{
		ILegendItemSortingPolicy build(ILegendDataModel legend);
	}
}
