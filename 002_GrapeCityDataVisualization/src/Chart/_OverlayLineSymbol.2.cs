/*
 * Draws a legend symbol for a line overlay as a horizontal line across the symbol area. Layout
 * builds the shape once with an initial style. Each render rebuilds the style from the builder,
 * copies it onto the existing shape and draws it, so render does nothing until layout has run.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayLineSymbol : _LegendSymbolView
    {
        private ILineGraphicsShape _lineShape;

        public _OverlayLineSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder) : base(legendItemView, null, styleBuilder)
        { 
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var verticalCenter = innerRectangle.center;

            var style = _buildStyle(context, true);

            // Both endpoints use the center's y, so the line runs flat from the left edge to the
            // right edge.
            this._lineShape = new _LineGraphicsShape(
                innerRectangle.left, verticalCenter.y,
                innerRectangle.right, verticalCenter.y,
                style);
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (this._lineShape != null)
            {
                this._updateStyle(this._lineShape._getStyle(), context);
                this._lineShape._draw(render);
            }
        }

        private IStyle _buildStyle(IRenderContext context, bool needCalculateLegendSymbolSize = false)
        {
            return _styleBuilder._buildLegendSymbolStyle(this, context, needCalculateLegendSymbolSize);
        }

        private void _updateStyle(IStyle shapeStyle, IRenderContext context)
        {
            _StyleUtility._clearStyle(shapeStyle);
            _StyleUtility._applyStyle(shapeStyle, this._buildStyle(context));
        }
    }
}
