/*
 * Sizes the legend symbol for a parallel line plot: when the legend item has no size of its own,
 * symbols are shown and the related series style sets a symbol size, the symbol is measured from
 * that style; every other case falls back to the base line-symbol sizing.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    internal class _CustomLineParallelLegendSymbolView : _LineLegendSymbolView
    {
        public _CustomLineParallelLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, showSymbol, colorBuilder, styleBuilder)
        {
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            if (_legendItemView()._data._size == null)
            {
                if (_showSymbol())
                {
                    var seriesStyle = _LegendUtility._getRelativedSeriesViewStyle(this);

                    if (seriesStyle != null)
                    {
                        if (seriesStyle.symbolSize != null)
                        {
                            return _measureSymbolSize(render, dp.d(1));
                        }
                    }
                }
            }
            return base._calculateSymbolSize(render);
        }
    }
}
