/*
 * Builds the Sjs fixed legend layer with the stored option and passes null for all five list
 * builders. As a result, the extra legend list inside every layer it builds stays null.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart;

public class _SjsFixedLegendLayerViewBuilder : ILegendLayerViewBuilder
{
	private readonly ISjsLegendViewManagerOption _option;

	public _SjsFixedLegendLayerViewBuilder(ISjsLegendViewManagerOption option)
	{
		this._option = option;
	}

	public ILegendLayerView _buildLegendLayerView(IPlotAreaView plotAreaView, List<ILegendView> legendViews)
	{
		return new _SjsFixedLegendLayerView(plotAreaView, _option, legendViews, null, null, null, null, null);
	}
}
