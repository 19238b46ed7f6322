/*
 * Draws a legend symbol as a rectangle inset within its inner rectangle. The style comes from the
 * legend style builder, with the stroke width capped relative to the symbol's height. Layout
 * creates the shape; render refreshes its style and draws it, and does nothing before layout.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayRectSymbol : _LegendSymbolView
    {
        private IGraphicsShape _inner_shape;

        public _OverlayRectSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder)
            : base(legendItemView, null, styleBuilder)
        {

        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            // The inset is 7% from the left and 16% from the top, with a size of 80% × 66%; a
            // 100×50 rectangle at (0,0) gives x 7, y 8, width 80, height 33.
            _inner_shape = new _RectangleGraphicsShape(innerRectangle.left + 0.07D * innerRectangle.width, innerRectangle.top + 0.16D * innerRectangle.height, innerRectangle.width * 0.8D, innerRectangle.height * 0.66D, GetStyle(context), null, null);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (_inner_shape != null)
            {
                _updateStyle(_inner_shape._getStyle(), context);
                _inner_shape._draw(render);
            }
        }

        private IStyle GetStyle(IRenderContext context)
        {
            var style = _styleBuilder._buildLegendSymbolStyle(this, context, false);

            // Caps the stroke at 70% of the rectangle height: a height of 10 with a stroke of 12
            // gives 7, while a stroke of 3 stays 3.
            style.strokeWidth = TypeScript.Math.min(_getRectangle().height * 0.7D, style.strokeWidth);

            return style;
        }

        private void _updateStyle(IStyle targetStyle, IRenderContext context)
        {
            // Style is cleared and rebuilt on each render, so builder changes appear without a new
            // layout.
            _StyleUtility._clearStyle(targetStyle);

            _StyleUtility._applyStyle(targetStyle, GetStyle(context));
        }
    }
}
