/*
 * Draws a legend symbol as a horizontal line across the vertical middle of its inner rectangle.
 * Layout creates the line shape, and render draws nothing until layout has run. Before each draw,
 * render rebuilds the line's style from the style builder.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayLineSymbol : _LegendSymbolView
    {
        private ILineGraphicsShape _inner_shape;

        public _OverlayLineSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder)
            : base(legendItemView, null, styleBuilder)
        {
        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var center = innerRectangle.center;

            // Spans the full width at the centre height; with left 0, right 20 and centre y 5, the
            // line runs from (0,5) to (20,5).
            _inner_shape = new _LineGraphicsShape(innerRectangle.left, center.y, innerRectangle.right,
                center.y, GetStyle(context), null, null);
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
            return _styleBuilder._buildLegendSymbolStyle(this, context, false);
        }

        private void _updateStyle(IStyle targetStyle, IRenderContext context)
        {
            // Clearing and then reapplying lets the shape take the builder's current style on
            // every render.
            _StyleUtility._clearStyle(targetStyle);

            _StyleUtility._applyStyle(targetStyle, GetStyle(context));
        }
    }
}
