/*
 * Builds legend symbol views for overlay legend items. When an item's data is an overlay legend
 * item data model, it asks that model for its symbol style builder and wraps the item and that
 * builder in an _OverlayTextSymbol. Any other item gets null. The constructor sets the comparer
 * property to null.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    internal class _OverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get
            {
                return this._comparer;
            }
            private set
            {
                this._comparer = value;
            }
        }

        private IEqualityComparer<IPlotConfigOption> _comparer;
        public _OverlayLegendSymbolViewBuilder()
        {
            this._plotConfigOptionUsageEqualityComparer = null;
        }

        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            // The type test on the item's data decides the outcome; plotDefinition plays no part
            // in it.
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                ILegendSymbolStyleBuilder symbolStyleBuilder = (legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayTextSymbol(legendItemView, symbolStyleBuilder);
            }
            // Null tells the caller that this builder makes no symbol for a legend item without
            // overlay data.
            return null;
        }
    }
}
