/*
 * Draws a trapezoid legend's axis as one polygon filled with the legend color. Measuring sizes the
 * axis from the text height under the legend's text style. Layout turns the measured size into
 * corner coordinates and stores the polygon in a field. Drawing paints that polygon, and nothing
 * is drawn until layout has run.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TrapezoidLegendAxisView : _BaseLegendAxisView
    {
        private IPolygonGraphicsShape _isoscelesTrapezoid;

        public _TrapezoidLegendAxisView(ILegendView ownerView) : base(ownerView)
        {
        }

        protected override IRectangleViewMetricsResult _measureInnerContent(IRender render, ISize suggestedSize)
        {
            // The text style is applied only between beginTransform and restoreTransform, which
            // bound the measuring of "0".
            render.beginTransform();
            _StyleUtility._applyAllStyle(render, this._getTextStyle());

            double gradientLength;
            double axisThickness;
            double textRoom = render.measureSingleLineString("0").height;
            render.restoreTransform();

            Orientation orientation = this._getLegendView()._orientation();

            // For a text height of 12, the length is 120 along the orientation and the thickness
            // is 24 across it.
            gradientLength = textRoom * 5 * 2;
            axisThickness = textRoom * 2;
            if (orientation == Orientation.Horizontal)
            {
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(gradientLength, axisThickness));
            }
            else
            {
                return new _RectangleViewMetricsResult(DrawingFactory.buildSize(axisThickness, gradientLength));
            }
        }

        protected override void _layoutInnerContent(IRender render, IRectangle rectangle, IRenderContext context)
        {
            // The first list gets the horizontal positions and the second the vertical ones,
            // paired by index to form four corners.
            var boder = new List<double>();
            var points = new List<double>();
            // The size comes from measuring again with the rectangle's size rather than from the
            // rectangle itself.
            var size = _measure(render, rectangle.size)._size;

            Orientation orientation = this._getLegendView()._orientation();

            if ((orientation == Orientation.Horizontal))
            {
                double top = rectangle.top, bottom = top + size.height;
                var length = size.width / 2;
                var left = rectangle.left;
                var middle = left + length;
                var right = left + size.width;

                // For a 120-wide shape at left 0, the corners are (0,top), (120,top), (60,bottom)
                // and (0,bottom).
                boder.push(new[]
                {
                    left, right, middle, left
                });
                points.push(new[]
                {
                    top, top, bottom, bottom
                });
            }
            else
            {
                var height = size.height;
                var length = size.height / 2;
                var left = rectangle.left;
                var right = left + size.width;
                var top = rectangle.top;
                var bottom = top + height;
                var middle = top + height - length;

                // The corners are (left,bottom), (left,top), (right,middle) and (right,bottom).
                // Since middle is top + height/2, a height of 120 puts it 60 below the top.
                boder.push(new[]
                {
                    left, left, right, right
                });
                points.push(new[]
                {
                    bottom, top, middle, bottom
                });
            }

            this._isoscelesTrapezoid = new _PolygonGraphicsShape(boder, points, this._getStyle(), null, null);
        }

        protected override void _drawView(IRender render, IRenderContext context)
        {
            // Layout has not built the polygon yet.
            if (this._isoscelesTrapezoid == null)
            {
                return;
            }

            this._isoscelesTrapezoid._draw(render);
        }

        private IStyle _getStyle()
        {
            // Fill and stroke share the legend color with a zero stroke width.
            var style = _StyleUtility._buildStyle();
            var color = this._getColor();
            style.fill = color;
            style.stroke = color;
            style.strokeWidth = 0;
            return style;
        }
    }
}
