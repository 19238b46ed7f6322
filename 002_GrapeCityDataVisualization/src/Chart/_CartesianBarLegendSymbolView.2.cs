/*
 * Draws the legend symbol for a bar series in a cartesian chart as a box. The series style is
 * merged into the symbol's data point style only for plot-type legends. _sameColor caches the
 * related point views' color the first time it is found. The symbol size is measured at scale 1
 * when the item has no explicit size, the symbol is shown and the series style sets symbolSize;
 * otherwise the box size from the base class is used.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.Settings;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianBarLegendSymbolView : _BoxLegendSymbolView, ICartesianLegendSymbolView
    {
        private IColor _sameColorValue = null;

        /// <summary>
        /// styleBuilder is optional; a null value is passed straight to the base constructor
        /// alongside the shared cartesian color builder.
        /// </summary>
        public _CartesianBarLegendSymbolView(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder = null) : base(legendItemView, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), styleBuilder)
        {
            
        }

        public IColor _sameColor()
        {
            if (this._sameColorValue == null)
            {
                this._sameColorValue = _LegendUtility._getRelatedPointViewsColor(this);
            }
            return this._sameColorValue;
        }

        protected override void _applyOther()
        {
            // Unlike the area and line symbols, which skip only color legends, the bar symbol
            // takes the series style only when the legend type is PlotType.
            if (_LegendUtility._isType(this._legendItemView()._data._getIItemizedLegendDataModel(), LegendType.PlotType))
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(this._getDataPointStyleOption(), style);
                }
            }
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            if (this._legendItemView()._data._size == null)
            {
                // The series symbolSize has an effect only while _showSymbol is true; a hidden
                // symbol falls through to the base size.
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
