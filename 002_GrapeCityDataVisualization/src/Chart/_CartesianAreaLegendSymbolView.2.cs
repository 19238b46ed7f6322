/*
 * Draws the legend symbol for an area series in a cartesian chart, taking its visibility and size
 * from the related series style. _applyOther merges that series style into the symbol's data point
 * style option, except for color legends, and records the style's symbols flag. _showSymbol
 * returns that recorded flag and falls back to the base class when none was recorded. _sameColor
 * works out the related point views' color on first use and caches it. _calculateSymbolSize
 * measures at scale 1 when no explicit item size is set, the symbol is shown and the series style
 * sets symbolSize; otherwise the base size is used.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianAreaLegendSymbolView : _AreaLegendSymbolView, ICartesianLegendSymbolView
    {
        /// <summary>
        /// Cache for _sameColor. While it is null the color is looked up again, so a null lookup
        /// result is retried on every call.
        /// </summary>
        private IColor _sameColorValue = null;
        /// <summary>
        /// Holds the series style's symbols flag from the last _applyOther; null means _showSymbol
        /// defers to the base class.
        /// </summary>
        private bool? _showSymbolFromSettingValue = null;
        public override bool _showSymbol()
        {
            if (_showSymbolFromSettingValue != null)
            {
                return _showSymbolFromSettingValue.Value;
            }
            else
            {
                return base._showSymbol();
            }
        }

        public IColor _sameColor()
        {
            if (this._sameColorValue == null)
            {
                this._sameColorValue = _LegendUtility._getRelatedPointViewsColor(this);
            }
            return this._sameColorValue;
        }

        /// <summary>
        /// The color and style builders come from static factory methods, so instances are shared
        /// rather than created per symbol.
        /// </summary>
        public _CartesianAreaLegendSymbolView(ILegendItemView legendItemView, bool symbols) :
            base( legendItemView, symbols, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(),
            _CartesianAreaLegendSymbolStyleBuilder._cartesianAreaLegendSymbolStyleBuilder())
        {
        }

        protected override void _applyOther()
        {
            // Reset first so a setting from an earlier apply does not survive when the series
            // style is now missing or the legend is a color legend.
            this._showSymbolFromSettingValue = null;

            // Color legends skip the series style, so their symbols keep the base visibility and
            // style.
            if (!_LegendUtility._isType(this._legendItemView()._data._getIItemizedLegendDataModel(), LegendType.Color))
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(this._getDataPointStyleOption(), style);
                    this._showSymbolFromSettingValue = style.symbols;
                }
            }
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            // An explicit size on the legend item data always wins; the series symbolSize is only
            // considered when it is absent.
            if (this._legendItemView()._data._size == null)
            {
                if (_showSymbol())
                {
                    var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                    if (style != null)
                    {
                        if (style.symbolSize != null)
                        {
                            return this._measureSymbolSize(render, 1);
                        }
                    }
                }
            }

            return base._calculateSymbolSize(render);
        }
    }
}
