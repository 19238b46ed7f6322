/*
 * Draws the legend symbol for a cartesian line entry: a horizontal stroke across the middle of the
 * symbol rectangle, then the inherited scatter marker on top when symbols are shown. Whether
 * symbols are shown comes from the flag stored from the series style during _applyOther, or else
 * from the constructor flag. The line's style starts as a 1-wide stroke and is then overlaid with
 * what the line style builder returns. A gradient stroke is drawn as a filled rectangle as tall as
 * the stroke width instead of as a line.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization._Core._Utilities;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLineLegendSymbolView : _CartesianScatterLegendSymbolView
    {
        /// <summary>
        /// Fallback visibility passed by the creator; used whenever no series setting was found.
        /// </summary>
        private readonly bool _defaultShowSymbol;
        /// <summary>
        /// Set from the series style's symbols during _applyOther; null means use
        /// _defaultShowSymbol.
        /// </summary>
        private bool? _seriesShowSymbol;

        public _CartesianLineLegendSymbolView(ILegendItemView legendItemView, bool showSymbol) : base(legendItemView, _CartesianLineLegendSymbolStyleBuilder._cartesianLineLegendSymbolStyleBuilder())
        {
            this._defaultShowSymbol = showSymbol;
        }

        public override bool _showSymbol()
        {
            if (_seriesShowSymbol == null)
                return this._defaultShowSymbol;

            return _seriesShowSymbol.Value;
        }

        protected override void _applyOther()
        {
            // Cleared first so a previous apply's value cannot outlive a pass that finds no style.
            _seriesShowSymbol = null;
            var data = _legendItemView()._data._getIItemizedLegendDataModel();
            if (!_LegendUtility._isType(data, LegendType.SeriesLegend))
            {
                var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (style != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(_getDataPointStyleOption(), style);
                    _seriesShowSymbol = style.symbols;
                }
            }
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            // Same sizing rule as the scatter base, but checked against this class's own
            // _showSymbol decision.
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

        public override void _render(IRender render, IRenderContext context)
        {
            var rectangle = _getRectangle();

            var centralPoint = rectangle.center;
            var styleObject = _GetDefaultStyle(context);
            // Solid strokes are drawn as a line from the left edge to the right edge at the
            // vertical center.
            if (!(styleObject.stroke is _LinearGradientColor) && !(styleObject.stroke is _RadialGradientColor))
            {
                new _LineGraphicsShape(rectangle.left, centralPoint.y, rectangle.right, centralPoint.y, styleObject, null, null)._draw(render);
            }
            else if (styleObject.strokeWidth != null && styleObject.strokeWidth > 0)
            {
                // For a gradient the stroke is turned into a fill with no border. For example,
                // with width 4 and center y 10 the rectangle spans y 8 to 12. A gradient whose
                // width is null or 0 draws no line at all.
                var width = styleObject.strokeWidth.Value;
                styleObject.fill = styleObject.stroke;
                styleObject.strokeWidth = 0;
                new _RectangleGraphicsShape(rectangle.left, centralPoint.y - width / 2, rectangle.width, width, styleObject, null, null)._draw(render);
            }

            // The marker is drawn after the line so it sits on top of it.
            if (_showSymbol())
            {
                base._render(render, context);
            }
        }

        private IStyle _GetDefaultStyle(IRenderContext context)
        {
            // Default is a stroke of width 1; the builder's line style is applied over it.
            var style = _StyleUtility._buildStrokeStyle(default(double?), null, 1, null, default(bool?));
            // Requires the style builder to implement ICartesianLineLegendSymbolStyleBuilder; the
            // constructor passes the line style builder, which satisfies this.
            var lineStyle = (_styleBuilder as ICartesianLineLegendSymbolStyleBuilder)._buildLegendSymbolLineStyle(this, context);
            _StyleUtility._applyStyle(style, lineStyle);
            return style;
        }

    }
}
