/*
 * Builds the legend symbol for a cartesian area entry. During _applyOther, any legend other than a
 * series legend can take over the style returned by _getRelativedSeriesViewStyle; that style is
 * merged into the entry's point options and its symbols flag is stored. _showSymbol then prefers
 * the stored flag over the base default. _calculateSymbolSize measures at scale 1 only when the
 * entry data has no explicit size, symbols are shown and that style gives a symbol size.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianAreaLegendSymbolView : _AreaLegendSymbolView, ICartesianLegendSymbolView
    {
        private IColor _cachedSameColor;
        /// <summary>
        /// Null means no series setting was found in the last apply, so the base decision is used.
        /// </summary>
        private bool? _showSymbols;

        public override bool _showSymbol()
        {
            if (_showSymbols == null)
                return base._showSymbol();

            return _showSymbols.Value;
        }

        public IColor _sameColor()
        {
            // The lookup result is cached only when it is non-null; a null result is looked up
            // again on the next call.
            if (_cachedSameColor == null) _cachedSameColor=_LegendUtility._getRelatedPointViewsColor(this);
            return _cachedSameColor;
        }

        public _CartesianAreaLegendSymbolView(ILegendItemView legendItemView, bool symbols) : base(legendItemView, symbols, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), _CartesianAreaLegendSymbolStyleBuilder._cartesianAreaLegendSymbolStyleBuilder())
        {
        }

        protected override void _applyOther()
        {
            // Reset before each apply so a flag from an earlier pass is not kept when this pass
            // finds no style or the legend is a series legend.
            _showSymbols = null;
            var data = _legendItemView()._data._getIItemizedLegendDataModel();

            if (!_LegendUtility._isType(data, LegendType.SeriesLegend))
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), style);
                    _showSymbols = style.symbols;
                }
            }
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            // An explicit size on the entry data always wins. The series symbol size is consulted
            // only when symbols are visible.
            if (_legendItemView()._data._size == null && _showSymbol())
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null && style.symbolSize != null)
                {
                    return _measureSymbolSize(render, 1);
                }
            }
            return base._calculateSymbolSize(render);
        }
    }
}
