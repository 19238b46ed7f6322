/*
 * Builds the marker-style legend symbol for a cartesian scatter entry and is the base of the line
 * symbol. _applyOther merges the style returned by _getRelativedSeriesViewStyle into the entry's
 * point options, except for series legends. _calculateSymbolSize uses a scale-1 measurement only
 * when the entry data has no size, symbols are visible and that style sets a symbol size.
 * _sameColor caches the shared color of related point views.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// xy scatterplot
    /// </summary>
    public class _CartesianScatterLegendSymbolView : _LegendSymbolView, ICartesianLegendSymbolView
    {
        private IColor _cachedSameColor;

        /// <summary>
        /// A null styleBuilder selects the scatter style builder; the line subclass passes its own
        /// line builder here.
        /// </summary>
        public _CartesianScatterLegendSymbolView(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), styleBuilder ?? _CartesianScatterLegendSymbolStyleBuilder._cartesianScatterLegendSymbolStyleBuilder())
        {
        }

        protected override void _applyOther()
        {
            var data = _legendItemView()._data._getIItemizedLegendDataModel();
            // Series legends keep their own point options; other legend types take on the related
            // series style.
            if (!_LegendUtility._isType(data, LegendType.SeriesLegend))
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), style);
                }
            }
        }

        public  IColor _sameColor()
        {
            // Cached only once non-null, so a null result triggers a new lookup each time.
            if (_cachedSameColor == null) _cachedSameColor=_LegendUtility._getRelatedPointViewsColor(this);
            return _cachedSameColor;
        }

        public  override ISize _calculateSymbolSize(IRender render)
        {
            // Any of these checks failing, or a missing style or symbol size, falls through to the
            // base measurement.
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
