/*
 * Draws the legend symbol for a line series in a cartesian chart: a horizontal stroke across the
 * symbol rectangle, with the scatter-style marker from the base class drawn on top when the symbol
 * is shown. Whether the marker shows comes from the series style's symbols flag recorded by
 * _applyOther, or from the constructor flag when no flag was recorded. The stroke style comes from
 * _createLineStyle, which starts from a width-1 stroke and overlays the line style from the style
 * builder. That builder must implement ICartesianLineLegendSymbolStyleBuilder, and the constructor
 * always passes the cartesian line builder.
 */
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public class _CartesianLineLegendSymbolView : _CartesianScatterLegendSymbolView
    {
        /// <summary>
        /// Marker visibility given at construction; used only while no series setting has been
        /// recorded.
        /// </summary>
        private readonly bool _showSymbolDefinitionValue;

        /// <summary>
        /// Series style symbols flag from the last _applyOther; null means the constructor value
        /// applies.
        /// </summary>
        private bool? _showSymbolFromSettingValue = null;

        public _CartesianLineLegendSymbolView(ILegendItemView legendItemView, bool showSymbol) : base(legendItemView, _CartesianLineLegendSymbolStyleBuilder._cartesianLineLegendSymbolStyleBuilder())
        {
            this._showSymbolDefinitionValue = showSymbol;
        }

        public override bool _showSymbol()
        {
            if (_showSymbolFromSettingValue == null)
            {
                return this._showSymbolDefinitionValue;
            }
            return _showSymbolFromSettingValue.Value;
        }

        protected override void _applyOther()
        {
            // Cleared on every apply, so a flag from an earlier apply does not remain for color
            // legends or when the series style is gone.
            this._showSymbolFromSettingValue = null;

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

        /// <summary>
        /// Same rule as the other cartesian symbols: measure at scale 1 only when no explicit size
        /// is set, the marker shows and the series style gives symbolSize.
        /// </summary>
        public override ISize _calculateSymbolSize(IRender render)
        {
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

        /// <summary>
        /// The line is drawn first and the marker afterwards, so the marker ends up on top of the
        /// line.
        /// </summary>
        public override void _render(IRender render, IRenderContext context)
        {
            var rectangle = this._getRectangle();
            var style = _createLineStyle(context);

            // A gradient stroke is drawn as a filled rectangle as tall as the stroke width,
            // because the fill carries the gradient. For example, a width of 6 gives a rectangle
            // whose top sits 3 above the centre line, 6 high.
            if (style.stroke is _LinearGradientColor || style.stroke is _RadialGradientColor)
            {
                // A gradient stroke with a missing or zero width draws no line at all, but the
                // marker can still be drawn below.
                if (style.strokeWidth != null && style.strokeWidth > 0)
                {
                    double symbolHeight = (double)style.strokeWidth;

                    // Width is zeroed before drawing so the rectangle has no outline around the
                    // gradient fill.
                    style.strokeWidth = 0;

                    style.fill = style.stroke;

                    var shape = new _RectangleGraphicsShape(rectangle.left, rectangle.center.y - symbolHeight / 2, rectangle.width, symbolHeight, style);
                    shape._draw(render);
                }
            }
            else
            {
                // Plain strokes span the full rectangle width along its vertical centre.
                var center = rectangle.center;
                var shape = new _LineGraphicsShape(rectangle.left, center.y, rectangle.right, center.y, style);
                shape._draw(render);
            }

            // The base scatter rendering draws only the marker, so a hidden symbol leaves just the
            // line.
            if (this._showSymbol())
            {
                base._render(render, context);
            }
        }

        private IStyle _createLineStyle(IRenderContext context)
        {
            // Starting values: a stroke of width 1, which the builder's line style can then
            // override.
            var style = _StyleUtility._buildStrokeStyle(null, null, 1, null, null);

            // The `as` cast gives null if the builder does not implement the line builder
            // interface, so the call works only with the builder from the constructor.
            _StyleUtility._applyStyle(style, (this._styleBuilder as ICartesianLineLegendSymbolStyleBuilder)._buildLegendSymbolLineStyle(this, context));

            return style;
        }
    }
}
