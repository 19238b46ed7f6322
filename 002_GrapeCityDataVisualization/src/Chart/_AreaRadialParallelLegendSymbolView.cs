/*
 * Computes the legend symbol size for an area radial parallel series. When the legend item has no
 * explicit size, symbols are shown, and the related series view style sets a symbol size, the size
 * comes from _measureSymbolSize with an argument of 1; every other case, including a missing
 * series style, falls back to the base calculation.
 */
using GrapeCity.DataVisualization.Options;
namespace GrapeCity.DataVisualization.Chart
{
    internal class _AreaRadialParallelLegendSymbolView : _AreaLegendSymbolView
    {
        public _AreaRadialParallelLegendSymbolView(ILegendItemView legendItemView, bool showSymbol = false, ILegendSymbolColorBuilder symbolColorBuilder = null, ILegendSymbolStyleBuilder symbolStyleBuilder = null) : base(legendItemView, showSymbol, symbolColorBuilder, symbolStyleBuilder)
        {
        }
        public override ISize _calculateSymbolSize(IRender render)
        {
            if ((!this._legendItemView()._data._size.HasValue && this._showSymbol()))
            {
                var seriesViewStyle = _LegendUtility._getRelativedSeriesViewStyle(this);
                if ((seriesViewStyle != null))
                {
                    if ((seriesViewStyle.symbolSize.HasValue))
                    {
                        return this._measureSymbolSize(render, 1);
                    }
                }
            }

            return base._calculateSymbolSize(render);
        }
    }
}
