// Copies kept out of the build, moved unchanged from _LineRadialParallelLegendSymbolViewBuilder.cs: the built copies stand in other files.

namespace GrapeCity.DataVisualization.Chart
{
    internal class _LineRadialParallelLegendSymbolView : _LineLegendSymbolView
    {
        public _LineRadialParallelLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder colorBuilder = null, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, showSymbol, colorBuilder, styleBuilder)
        {
        }

        /// <summary>
        /// This path applies only when the legend item has no explicit size and symbols are shown.
        /// If the related series style also sets a symbolSize, the symbol is measured with
        /// _measureSymbolSize(render, 1). In every other case the base size calculation is used.
        /// </summary>
        public override ISize _calculateSymbolSize(IRender render)
        {
            if (!_legendItemView()._data._size.HasValue && _showSymbol())
            {
                var seriesStyle = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (seriesStyle != null && seriesStyle.symbolSize.HasValue)
                {
                    return _measureSymbolSize(render, 1);
                }
            }
            return base._calculateSymbolSize(render);
        }
    }
}
