/*
 * Creates legend symbol views for needle annotation overlays. An item whose data is an overlay
 * legend item data model gets a rectangle symbol styled by that item's own style builder, and any
 * other item gets null.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _NeedleAnnotationOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        /// <summary>
        /// Set to null in the constructor and never assigned elsewhere in this class.
        /// </summary>
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer { get; private set; }

        public _NeedleAnnotationOverlayLegendSymbolViewBuilder()
        {
            _plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView itemView, IPlotDefinition plotDefinition)
        {
            ILegendSymbolStyleBuilder styleBuilder = default(ILegendSymbolStyleBuilder);
            if ((itemView._data is IOverlayLegendItemDataModel))
            {
                styleBuilder = (itemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayRectSymbol(itemView, styleBuilder);
            }

            return null;
        }
    }
}
