/*
 * Exposes the base legend symbol builder for line plots, with showSymbols off and useSymbolStyle
 * on unless the caller passes other values.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
	public class _LineCartesianLegendSymbolViewBuilder : _LegendSymbolViewBuilder
	{
		public _LineCartesianLegendSymbolViewBuilder(bool showSymbols = false, bool useSymbolStyle = true)
			: base(
				 showSymbols,
				 useSymbolStyle
			)
		{
		}
	}
}
