/*
 * Measures, lays out and draws the trapezoid shape of a size legend. Measuring scales the size
 * from the height of one line of text. Layout measures again, turns the size into four polygon
 * corners that depend on orientation, and stores the shape. Drawing renders that stored shape and
 * does nothing before layout has run.
 */
namespace GrapeCity.DataVisualization.Chart
{
    using System.Collections.Generic;
    using GrapeCity.DataVisualization.Options;
    using GrapeCity.DataVisualization.TypeScript;

    public class _TrapezoidLegendAxisView : _BaseLegendAxisView
    {
        public _TrapezoidLegendAxisView(ILegendView ownerView) : base(ownerView)
        {
        }
        private IPolygonGraphicsShape _shape;

        // Thickness is two text heights and length ten, as in the other copy of this view.
        private const double _legendSizeAdaptionBuff = 2;
        private const double _labelBuffCoefficient = 1;
        private const double _legendLengthBuffCoefficient = 5 * 2;

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            render.beginTransform();
			// Worked example: with a text height of 12, thickness is 12 * 2 * 1 = 24 and length is
			// 12 * 10 = 120.
			double labelCompositeHeight = render.measureSingleLineString("汉g").height;
            render.restoreTransform();

			var orientation = this._getLegendView()._orientation();
            double width = labelCompositeHeight * _legendSizeAdaptionBuff * _labelBuffCoefficient;
            double height = labelCompositeHeight * _legendLengthBuffCoefficient;

            _StyleUtility._applyAllStyle(render, this._getTextStyle());

            // Horizontal legends swap the two values, giving 120 by 24 in that example instead of
            // 24 by 120.
            if (orientation != Orientation.Vertical)
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(height, width));

			return new _RectangleViewMetricsResult(DrawingFactory.buildSize(width, height));
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            var xs = new List<double>();
            var ys = new List<double>();
            var size = this._measure(render, rectangle.size)._size;
            if (this._getLegendView()._orientation() == Orientation.Vertical) {
                double width = size.width;

                var left = rectangle.left;
                var right = left + width;
                var center = left + size.width / 2;
                // Corners go top-left, top-right, bottom-centre, bottom-left, with xs and ys
                // matched by index. At left 0, top 0 and size 24 by 120 this gives xs 0,24,12,0
                // and ys 0,0,120,120, so the right edge slants in to the centre at the bottom.
                xs.push(left, right, center, left);

                var top = rectangle.top;
                var bottom = top + size.height;
                ys.push(top, top, bottom, bottom);
            }
            else {
                double height = size.height;
                var halfHeight = size.height / 2;

                var left = rectangle.left;
                var right = left + size.width;
                xs.push(left, left, right, right);

                var top = rectangle.top;
                var bottom = top + height;
                // Corners go bottom-left, top-left, right at mid-height, bottom-right. For size
                // 120 by 24 at the origin this gives xs 0,0,120,120 and ys 24,0,12,24, so the top
                // edge slopes down to the middle of the right side.
                ys.push(bottom, top, bottom - halfHeight, bottom);
            }
            this._shape = new _PolygonGraphicsShape(xs, ys, this._createLegendStyle(), null, null);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            if (this._shape == null)
                return;
            this._shape._draw(render);
        }

        private IStyle _createLegendStyle()
        {
            IStyle style = _StyleUtility._buildStyle(null, null, null, null, null, null, null);
            IColor color = this._getColor();
            style.fill = color;
            style.stroke = color;
            style.strokeWidth = 0;
            return style;
        }
    }
}
