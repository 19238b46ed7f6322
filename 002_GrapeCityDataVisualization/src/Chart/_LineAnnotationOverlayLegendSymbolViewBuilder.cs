/*
 * Creates legend symbol views for overlay legend items. Each symbol is drawn as an
 * _OverlayLineSymbol, styled by the item's own symbol style builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    class _LineAnnotationOverlayLegendSymbolViewBuilder : ILegendSymbolViewBuilder
    {
        /// <summary>
        /// This stays null: the constructor sets it to null and its setter is private.
        /// </summary>
        private IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparerValue;

        public IEqualityComparer<IPlotConfigOption> _plotConfigOptionUsageEqualityComparer
        {
            get { return _plotConfigOptionUsageEqualityComparerValue; }
            private set { _plotConfigOptionUsageEqualityComparerValue = value; }
        }
        public _LineAnnotationOverlayLegendSymbolViewBuilder()
        {
            this._plotConfigOptionUsageEqualityComparer = null;
        }
        public ILegendSymbolView _buildLegendSymbolView(ILegendItemView legendItemView, IPlotDefinition plotDefinition)
        {
            if (legendItemView._data is IOverlayLegendItemDataModel)
            {
                var builder = (legendItemView._data as IOverlayLegendItemDataModel)._getLegendSymbolStyleBuilder();
                return new _OverlayLineSymbol(legendItemView, builder);
            }

            // Items whose data is not an overlay legend item data model get no symbol.
            return null;
        }
    }

}
