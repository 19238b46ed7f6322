/*
 * Supplies the legend symbol for reference line overlay items. It draws an _OverlayLineSymbol
 * whose style builder comes from the item's overlay data model. Legend items whose data is not an
 * overlay data model get no symbol.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _ReferenceLineOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { private set; get; }
        public _ReferenceLineOverlayLegendSymbolViewBuilder()
        {
            // Always null for this builder.
            _plotConfigOptionUsageEqualityComparer = null;
        }
        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                // The style builder comes from the data model, so each legend item keeps its own
                // line style while sharing this symbol builder.
                ILegendSymbolStyleBuilder symbolStyleBuilder = (legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayLineSymbol(legendItemView, symbolStyleBuilder);
            }
            return null;
        }
    }
}
