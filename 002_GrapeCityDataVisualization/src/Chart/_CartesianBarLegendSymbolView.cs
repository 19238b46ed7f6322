/*
 * Builds the box-shaped legend symbol for a cartesian bar entry, using the cartesian color builder
 * and, unless the caller supplies one, the bar style builder. _applyOther merges the style
 * returned by _getRelativedSeriesViewStyle into the entry's point options. _calculateSymbolSize
 * switches to a scale-1 measurement only when the entry has no size, symbols show and that style
 * sets a symbol size. _sameColor caches the shared color of related point views.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianBarLegendSymbolView : _BoxLegendSymbolView, ICartesianLegendSymbolView
    {
        private IColor _cachedSameColor;

        /// <summary>
        /// A null styleBuilder falls back to the shared bar style builder, so subclasses can pass
        /// their own.
        /// </summary>
        public _CartesianBarLegendSymbolView(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), styleBuilder ?? _CartesianBarLegendSymbolStyleBuilder._cartesianBarLegendSymbolStyleBuilder())
        {
        }

        public IColor _sameColor()
        {
            // Cached only once non-null; a null lookup is repeated on later calls.
            if (_cachedSameColor == null) _cachedSameColor=_LegendUtility._getRelatedPointViewsColor(this);
            return _cachedSameColor;
        }

        protected override void _applyOther()
        {
            var data = _legendItemView()._data._getIItemizedLegendDataModel();
            // Only legends that are not color legends merge the related series style into this
            // entry's point options.
            if (!_LegendUtility._isType(data, LegendType.Color))
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), style);
                }
            }
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            // Without an explicit entry size, a visible symbol and a series symbol size, the base
            // box measurement is used.
            if (_legendItemView()._data._size == null)
            {
                if (_showSymbol())
                {
                    var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                    if (style != null && style.symbolSize != null)
                    {
                        return _measureSymbolSize(render, 1);
                    }
                }
            }
            return base._calculateSymbolSize(render);
        }
    }
}
