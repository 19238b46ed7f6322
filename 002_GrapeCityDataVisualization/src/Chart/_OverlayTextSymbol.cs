/*
 * Draws an overlay's legend symbol as a text shape. Layout builds the shape centered in the
 * symbol's inner rectangle, using a style from the legend style builder. Rendering then redraws
 * that shape after rebuilding its style.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayTextSymbol : _LegendSymbolView
    {
        private ITextGraphicsShape _textGraphicsShape;

        public _OverlayTextSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder) : base(legendItemView, null, styleBuilder)
        {
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var style = _createStyle(context);

            var singleLineText = "";

            var textSize = render.measureSingleLineString(singleLineText);

            // Centers the measured text: x is the inner left plus half the spare width. Example:
            // left 10, width 40 and text width 20 give x = (40 - 20) / 2 + 10 = 20; y is computed
            // the same way from top and height.
            _textGraphicsShape = new _TextGraphicsShape(singleLineText, (innerRectangle.width - textSize.width) / 2 + innerRectangle.left,
                (innerRectangle.height - textSize.height) / 2 + innerRectangle.top, textSize.width, textSize.height,
                style, null, null);

            _StyleUtility._clearAllStyle(render);
            _StyleUtility._applyAllStyle(render, style);

            render.beginTransform();
            render.restoreTransform();
        }

        public override void _render(IRender render, IRenderContext context)
        {
            // Nothing is drawn if layout has not yet created the shape.
            if (_textGraphicsShape != null)
            {
                _applyStyle(_textGraphicsShape._getStyle(), context);
                _textGraphicsShape._draw(render);
            }
        }

        private IStyle _createStyle(IRenderContext renderContext)
        {
            return _styleBuilder._buildLegendSymbolStyle(this, renderContext, false);
        }

        /// <summary>
        /// Clears the shape's style and refills it from a newly built legend style, so the shape
        /// always draws with the builder's current output.
        /// </summary>
        private void _applyStyle(IStyle style, IRenderContext renderContext)
        {
            _StyleUtility._clearAllStyle(style);
            _StyleUtility._applyAllStyle(style, this._createStyle(renderContext));
        }
    }
}
