/*
 * Sizes a line legend symbol from the related series view when it has a symbol size, and falls
 * back to the base line-legend sizing otherwise.
 */
using System.Security.Cryptography;

namespace GrapeCity.DataVisualization.Chart
{
    class _LineLegendSymbolViewWithDynamicSymbolSize : _LineLegendSymbolView
    {
        public _LineLegendSymbolViewWithDynamicSymbolSize(ILegendItemView option, bool showSymbol = false, ILegendSymbolColorBuilder legendSymbolColorBuilder = null, ILegendSymbolStyleBuilder legendSymbolStyleBuilder = null) : base(option, showSymbol, legendSymbolColorBuilder, legendSymbolStyleBuilder)
        {
        }
        public override ISize _calculateSymbolSize(IRender render)
        {
            // An explicit item size or a hidden symbol always goes to the base calculation, as
            // does a missing series view style or a null symbolSize.
            if (_legendItemView()._data._size == null && this._showSymbol() == true)
            {
                var parallelSeriesView = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (parallelSeriesView != null && parallelSeriesView.symbolSize != null)
                {
                    return this._measureSymbolSize(render, 2);
                }
            }
            return base._calculateSymbolSize(render);
        }
    }
}
