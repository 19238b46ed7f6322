/*
 * Draws a legend symbol for a text overlay using the fixed label "Go Text". Layout measures the
 * label with the symbol's style applied to the renderer, then records a centered text shape.
 * Render refreshes that shape's style and draws it.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayTextSymbol : _LegendSymbolView
    {

        private ITextGraphicsShape _textShape;
        public _OverlayTextSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder) : base(legendItemView, null, styleBuilder)
        {
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var text = "Go Text";

            // The style is applied to the renderer only for measuring; afterwards the transform is
            // restored and the style cleared so later drawing does not inherit it.
            render.beginTransform();
            var style = this._buildStyle(context);
            _StyleUtility._applyAllStyle(render, style);
            var textSize = render.measureSingleLineString(text);
            // Centers the label: with a 100-wide area and 40-wide text, x is left plus 30.
            this._textShape = new _TextGraphicsShape(
                text,
                (innerRectangle.width - textSize.width) / 2 + innerRectangle.left,
                (innerRectangle.height - textSize.height) / 2 + innerRectangle.top,
                textSize.width,
                textSize.height,
                style
            );
            render.restoreTransform();
            _StyleUtility._clearAllStyle(render);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (this._textShape != null)
            {
                this._updateStyle(this._textShape._getStyle(), context);
                this._textShape._draw(render);
            }
        }

        private IStyle _buildStyle(IRenderContext context)
        {
            return _styleBuilder._buildLegendSymbolStyle(this, context);
        }

        private void _updateStyle(IStyle shapeStyle, IRenderContext context)
        {
            _StyleUtility._clearAllStyle(shapeStyle);
            _StyleUtility._applyAllStyle(shapeStyle, this._buildStyle(context));
        }
    }
}
