/*
 * Legend symbol that draws an ellipse sized from its inner rectangle. Layout computes a radius and
 * builds the ellipse shape. Render draws that shape only once layout has built it, and rebuilds
 * its style from the style builder each time.
 */
using GrapeCity.DataVisualization.Chart;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using System.Linq;

namespace GrapeCity.DataVisualization.Chart
{
    public class _OverlayEllipseSymbol : _LegendSymbolView
    {
        private double _r;
        private IEllipseGraphicsShape _ellipse;

        public _OverlayEllipseSymbol(ILegendItemView legendItemView, ILegendSymbolStyleBuilder styleBuilder)
         : base(legendItemView, null, styleBuilder)
        {
        }
        protected override void _layoutInnerContent(IRender render, IRectangle innerRectangle, IRenderContext context)
        {
            var center = innerRectangle.center;
            // Layout is skipped only when width and height are both NaN; if either one is a
            // number, the loop breaks and sizing goes ahead.
            do
            {
                if (!(Functions.isNaN(innerRectangle.width)))
                {
                    break;
                }
                if (!(Functions.isNaN(innerRectangle.height)))
                {
                    break;
                }
                return;
            }
            while (false);
            // The radius is the smaller of width/21*29/10 and height/21*29/10, so a 42 by 63
            // rectangle gives min(5.8, 8.7) = 5.8.
            this._r = System.Math.Min(innerRectangle.width / (((1)+(20)))*((9)+(20))/10, innerRectangle.height / (((1)+(20)))*((9)+(20))/10);
            // _r must be set before this call, because _createStyle caps the stroke width using
            // it.
            var style = this._createStyle(context);
            this._ellipse = new _EllipseGraphicsShape(center.x, center.y, _r
            *((11)+(31)), _r
            *((11)+(31)), style, null, null);
        }
        public override void _render(IRender render, IRenderContext context)
        {
            do
            {
                if (!(this._ellipse != null))
                {
                    break;
                }
                this._applyStyle(this._ellipse._getStyle(), context);
                this._ellipse._draw(render);
            }
            while (false);
        }
        private IStyle _createStyle(IRenderContext context)
        {
            var style = this._styleBuilder._buildLegendSymbolStyle(this, context, false);
            var _style = style;

            // Stroke width is capped at _r*41/10, so with _r = 5.8 a builder width above 23.78
            // becomes 23.78.
            _style.strokeWidth = Math.min(new double?[] { _r
            *((11)+(30))/10, style.strokeWidth });
            return style;
        }

        private void _applyStyle(IStyle style, IRenderContext context)
        {
            // The shape's style is cleared and refilled from a freshly built style, so each render
            // follows the current context.
            _StyleUtility._clearStyle(style);
            _StyleUtility._applyStyle(style, this._createStyle(context));
        }
    }
}
