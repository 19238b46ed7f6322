/*
 * Legend symbol builder for ellipse overlays. When the item view's data is an overlay legend item,
 * that item's style builder goes into a new _OverlayEllipseSymbol; any other data produces no
 * symbol. The usage comparer stays null.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    class _OverlayEllipseLegendSymbolBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get;
            private set;
        }

        public _OverlayEllipseLegendSymbolBuilder()
        {
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView itemView, IPlotDefinition plotDefinition)
        {
            if (itemView._data is IOverlayLegendItemDataModel)
            {
                var styleBuilder = (itemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayEllipseSymbol(itemView, styleBuilder);
            }
            else
            {
                return null;
            }
        }
    }
}
