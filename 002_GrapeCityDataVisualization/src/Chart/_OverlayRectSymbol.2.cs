/*
 * Draws a legend symbol for a rectangular overlay. Layout places a rectangle sized from the inner
 * area. Each render rebuilds the style, copies it onto that shape and draws it, and skips all of
 * this until layout has run.
 */
using System;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayRectSymbol : _LegendSymbolView
    {
        private IGraphicsShape _graphicsShape;

        public _OverlayRectSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder) : base(legendItemView, null, styleBuilder)
        {
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            // Offsets and size are fractions of the inner area: for a 20 by 10 area the arguments
            // are left+8.4, top+5, 13.8 and 9.5.
            this._graphicsShape = new _RectangleGraphicsShape(
                innerRectangle.left + innerRectangle.width * 0.42,
                innerRectangle.top + innerRectangle.height * 0.5,
                innerRectangle.width * 0.69,
                innerRectangle.height * 0.95,
                this._buildStyle(context));
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (this._graphicsShape != null)
            {
                this._updateStyle(this._graphicsShape._getStyle(), context);
                this._graphicsShape._draw(render);
            }
        }

        private IStyle _buildStyle(IRenderContext context)
        {
            var style = this._styleBuilder._buildLegendSymbolStyle(this, context, true);
            // Caps the stroke width at 40% of the symbol rectangle's height, so a height of 10
            // limits a stroke of 6 to 4.
            style.strokeWidth = GrapeCity.DataVisualization.TypeScript.Math.min(this._getRectangle().height * 0.4 , style.strokeWidth);
            return style;
        }

        private void _updateStyle(IStyle shapeStyle, IRenderContext context)
        {
            _StyleUtility._clearStyle(shapeStyle);
            _StyleUtility._applyStyle(shapeStyle, this._buildStyle(context));
        }
    }
}
