/*
 * Legend symbol for area radial parallel plots. When the legend item data has no explicit size,
 * symbols are shown and the related series style sets a symbol size, it measures the symbol
 * through _measureSymbolSize. Every other case uses the area symbol's own sizing.
 */
namespace GrapeCity.DataVisualization.Chart {
    internal class _AreaRadialParallelLegendSymbolView : _AreaLegendSymbolView {
        public _AreaRadialParallelLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, showSymbol, colorBuilder, styleBuilder) { }

        public override ISize _calculateSymbolSize(IRender render) {
            // An explicit size on the legend item data skips all of this and goes to the base
            // calculation.
            if (!_legendItemView()._data._size.HasValue) {
                if (_showSymbol()) {
                    var seriesStyle = _LegendUtility._getRelativedSeriesViewStyle(this);

                    if (seriesStyle != null) {
                        if (seriesStyle.symbolSize.HasValue) {
                            return _measureSymbolSize(render, ds.d(1));
                        }
                    }
                }
            }

            return base._calculateSymbolSize(render);
        }
    }
}
