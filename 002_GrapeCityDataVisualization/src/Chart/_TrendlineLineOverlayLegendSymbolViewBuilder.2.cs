/*
 * Makes the legend symbol for trendline legend items: an overlay line symbol styled by the builder
 * carried on the item's data model.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrendlineLineOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; private set; }

        public _TrendlineLineOverlayLegendSymbolViewBuilder()
        {
            // No comparer is set for plot config option usage.
            _plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                ILegendSymbolStyleBuilder builder = (legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayLineSymbol(legendItemView, builder);
            }

            // Legend items whose data is not an overlay legend item model get no symbol.
            return null;
        }
    }
}
