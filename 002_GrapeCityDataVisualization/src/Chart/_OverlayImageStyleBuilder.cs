/*
 * Legend symbol view builder for image overlays: every item view, whatever its data, gets a new
 * _OverlayImageSymbol, and the config comparer stays null.
 */
using System.Collections.Generic;



namespace GrapeCity.DataVisualization.Chart
{
    class _OverlayImageStyleBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<Options.IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get;
            private set;
        }

        public _OverlayImageStyleBuilder()
        {
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView itemView, IPlotDefinition plotDefinition)
        {
            return new _OverlayImageSymbol(itemView);
        }
    }
}
