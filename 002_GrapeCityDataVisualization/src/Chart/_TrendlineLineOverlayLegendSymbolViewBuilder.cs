/*
 * Creates the legend symbol for a trendline legend entry. When the entry's data is an overlay
 * legend item, the symbol is a line drawn with that item's symbol style builder; other entries get
 * no symbol.
 */
using GrapeCity.DataVisualization.Options;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrendlineLineOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        private IEqualityComparer<IPlotConfigOption> a;

        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get
            {
                return this.a;
            }
            private set
            {
                this.a = value;
            }
        }

        public _TrendlineLineOverlayLegendSymbolViewBuilder()
        {
            // No comparer is supplied, so this property is always null for this builder.
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                var styleBuilder = (legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                var symbolView = new _OverlayLineSymbol(legendItemView, styleBuilder);
                return symbolView;

            }
            return null;
        }
    }
}
