/*
 * Draws a legend symbol either as text or as a shape from a symbol definition. Font sizes are
 * derived from a base size plus twice a size value. Non-color legends merge their style from the
 * related series view. The related points' color is looked up lazily.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TextLegendSymbolView : _LegendSymbolView, ICartesianLegendSymbolView
    {
        private readonly bool _symbols;
        private IColor _sameColorValue;
        public const double __baseFontSize = 14;

        public _TextLegendSymbolView(ILegendItemView legendItemView, bool symbols) : base(legendItemView, _CartesianLegendSymbolColorBuilder._cartesianLegendSymbolColorBuilder(), _TextLegendSymbolStyleBuilder._textLegendSymbolStyleBuilder())
        {
            _symbols = symbols;
        }

        public override bool _showSymbol()
        {
            return _symbols;
        }

        protected override void _applyOther()
        {
            // Color-type legends skip this step; other legends merge the related series' data
            // point style into this symbol's option when one is found.
            if (!_LegendUtility._isType(_legendItemView()._data._getIItemizedLegendDataModel(), LegendType.Color))
            {
                var sepa = _LegendUtility._getRelativedSeriesViewStyle(this);
                if (sepa != null)
                {
                    _DataPointStyleOptionExtension._mergeDataPointStyleOption(this._getDataPointStyleOption(), sepa);
                }
            }
        }

        public IColor _sameColor()
        {
            
            // The color is computed on first call and then reused. A null result is not kept, so
            // the lookup repeats on later calls.
            if (_sameColorValue == null)
            {
                _sameColorValue = _LegendUtility._getRelatedPointViewsColor(this);
            }
            return _sameColorValue;
        }

        string _getFontSize(double size, string fontSize)
        {
            // For example, with no font size and size 3, the result is 14 + 6 = "20"; with font
            // size "10", the result is "16".
            var d = _TextLegendSymbolView.__baseFontSize;
            if (fontSize != null)
            {
                d = Functions.parseFloat(fontSize);
            }
            return NumberExtension.toString(d + size * 2);
        }

        protected override ISize _measureSymbolSize(IRender render, double size)
        {
            render.beginTransform();
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            _OptionUtility._applyTextStyleOption(style, _getTextStyle());
            // The related points' text style is applied after this symbol's own text style, so it
            // can override it.
            _OptionUtility._applyTextStyleOption(style, _LegendUtility._getRelatedPointViewsTextStyle(this));
            render.fontSize = _getFontSize(size, style.fontSize);
            var h = render.measureSingleLineString("").height;
            render.restoreTransform();
            // The width is four times the line height but at least 50; a line height of 16 gives
            // 64 by 16, and a line height of 10 gives 50 by 10.
            return DrawingFactory.buildSize(Math.max(h * 4, 50), h);
        }

        public override ISize _calculateSymbolSize(IRender render)
        {
            var legendItemDataModel = _legendItemView()._data;
            // With no item size, a shown symbol whose series style sets a symbol size is measured
            // with size 1. An item size, when present, is used instead. Otherwise the base class
            // size applies.
            if (!legendItemDataModel._size.HasValue)
            {
                if (_showSymbol())
                {
                    var style = _LegendUtility._getRelativedSeriesViewStyle(this);
                    if (style != null)
                    {
                        if (style.symbolSize.HasValue)
                        {
                            return _measureSymbolSize(render, 1);
                        }
                    }
                }
            }

            if (legendItemDataModel._size.HasValue)
            {
                return _measureSymbolSize(render, legendItemDataModel._size.Value);
            }

            return base._calculateSymbolSize(render);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            var r = _getRectangle();
            if (_size != null)
            {
                var text = "";
                var textStyle = _buildTextStyle(context);
                render.beginTransform();
                _StyleUtility._clearAllStyle(render);
                _StyleUtility._applyAllStyle(render, textStyle);
                var textBox = render.measureSingleLineString(text);
                render.restoreTransform();
                var textWritingMode = textStyle.textWritingMode;
                var isVerticalText = textWritingMode == TextWritingMode.Vertical;
                // Horizontal text is centered across the rectangle and top-aligned; vertical text
                // is right-aligned and centered vertically.
                var left = !isVerticalText ? r.center.x - textBox.width / 2 : r.right - textBox.width;
                var top = !isVerticalText ? r.top : r.top + (r.height - textBox.height) / 2;
                var textShape = new _TextGraphicsShape(text, left, top, textBox.width, textBox.height, textStyle);
                textShape._draw(render);
                return;
            }

            // Without a size, a shape is drawn only when a symbol definition exists.
            var style = _styleBuilder._buildLegendSymbolStyle(this, context, _legendItemView()._getSymbolView()._showSymbol());
            var symbolDefinition = _getSymbolDefinition();
            if (symbolDefinition != null)
            {
                var symbolRec = _getSymbolRectangle(r);
                var shape = symbolDefinition.createSymbol(symbolRec, style);
                shape.render(render, context);
            }
        }

        IStyle _buildTextStyle(IRenderContext ctx)
        {
            var style = ((ITextLegendSymbolStyleBuilder) _styleBuilder)._buildLegendSymbolTextStyle(this, ctx);
            // This reads _size.Value and is reached from _render only after _size has been checked
            // as set.
            style.fontSize = _getFontSize(_size.Value, style.fontSize);
            return style;
        }
    }
}
