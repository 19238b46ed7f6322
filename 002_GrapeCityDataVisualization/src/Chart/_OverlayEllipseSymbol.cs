/*
 * Draws a legend symbol as a circle that scales with its slot. Layout computes a scale from the
 * inner rectangle and creates the ellipse with a style built for that scale. Rendering does
 * nothing until layout has run, and then rebuilds the style before each draw.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization;
using GrapeCity.DataVisualization.Chart;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayEllipseSymbol : _LegendSymbolView
    {
        double symbolScale;
        IEllipseGraphicsShape symbol;
        public _OverlayEllipseSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder) : base(legendItemView, null, styleBuilder)
        {

        }

        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            IPoint point = innerRectangle.center;

            // The scale is the smaller of width/24 and height/24, so the circle fits both sides.
            // For example, a 48×36 rectangle gives a scale of 1.5.
            symbolScale = Math.min(innerRectangle.width / 24, innerRectangle.height / 24);

            // Both size arguments are 9 × scale (13.5 at scale 1.5). symbolScale must be set
            // before this call because _buildStyle reads it.
            symbol = new _EllipseGraphicsShape(point.x, point.y, symbolScale * 9, symbolScale * 9, _buildStyle(context));
        }

        public override void _render(IRender render, IRenderContext context)
        {
            if (symbol != null)
            {
                //必须重新设置样式，在非覆盖图情景中，在系列项数大于图例项数时，样式会发生变化
                _updatePaintWithStyle(symbol._getStyle(), context);

                symbol._draw(render);
            }
        }

        IStyle _buildStyle(IRenderContext _context)
        {
            var styleOption = _styleBuilder._buildLegendSymbolStyle(this, _context, false);

            // The stroke is capped at 0.4 × scale, which is 0.6 at scale 1.5, so thin symbols are
            // not swamped by a wide outline.
            styleOption.strokeWidth = Math.min(styleOption.strokeWidth, symbolScale * 0.4);

            return styleOption;
        }

        void _updatePaintWithStyle(IStyle _style, IRenderContext _context)
        {
            // The style is cleared before the fresh one is applied, so properties the new style
            // omits do not carry over.
            _StyleUtility._clearStyle(_style);

            _StyleUtility._applyStyle(_style, _buildStyle(_context));
        }
    }
}
