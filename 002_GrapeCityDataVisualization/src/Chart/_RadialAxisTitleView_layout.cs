/*
 * Positions a radial axis title. The title is hidden, and layout stops, when the rectangle has no
 * area, the axis position is None or the text has no measurement. For a horizontal-orientation
 * axis the title is placed geometrically on the circle and its angle and centre are stored for
 * drawing. For any other orientation it is centred horizontally in the given rectangle.
 */
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;

namespace GrapeCity.DataVisualization.Chart
{
    public partial class _RadialAxisTitleView
    {
        public override void _layout(IRender render, IRectangle rectangle, IRenderContext context) {
            if (rectangle.height <= 0 || rectangle.width <= 0) {
                this._visible = false;
                return;
            }
            if (this._axisView().position == AxisPosition.None) {
                this._visible = false;
                return;
            }
            if (this._textView()._getMeasureInfo() == null) {
                this._visible = false;
                return;
            }
            bool horizontal = this._axisView()._getDefinition()._orientation == Orientation.Horizontal;
            // top is true only for a horizontal axis at the Near position. Its sign picks which
            // side of the radial line each perpendicular step below moves toward.
            bool top = this._axisView()._getDefinition()._orientation == Orientation.Horizontal && (this._axisView().position == AxisPosition.Near);

            ISize ts = this._textView()._getMeasureInfo()._size;
            if (horizontal) {
                IRadialAxisView axisView = this._axisView() as IRadialAxisView;

                double axisLineWidth = axisView._getAxisLineWidth();
                double angle = axisView._startAngle();
                // The origin angle, when there is one, replaces the start angle as the title's
                // direction.
                double? originAngle = axisView._getOriginAngle();
                if (originAngle != null) {
                    angle = originAngle.Value;
                }
                // Starts midway between the outer radius and the inner radius, with _innerRadius
                // taken as a fraction of _radius, then steps perpendicular by the axis line width.
                // Example: radius 100 and _innerRadius 0.4 give a distance of (100+40)/2 = 70 from
                // the centre.
                double x1 = axisView._cx + (axisView._radius + axisView._innerRadius * axisView._radius) / 2 * Math.cos(angle) + (top ? 1 : -1) * Math.sin(angle) * axisLineWidth;
                double y1 = axisView._cy + (axisView._radius + axisView._innerRadius * axisView._radius) / 2 * Math.sin(angle) - (top ? 1 : -1) * Math.cos(angle) * axisLineWidth;

                double labelHeight = axisView._axisLabelHeight;
                // A further perpendicular step of the label height moves the point past the axis
                // labels.
                double x2 = x1 + (top ? 1 : -1) * (Math.sin(angle) * labelHeight);
                double y2 = y1 - (top ? 1 : -1) * (Math.cos(angle) * labelHeight);
                // Adds half the text height in the same perpendicular direction and moves half the
                // text width back toward the centre, so (x, y) becomes the text centre.
                double x = x2 + (top ? 1 : -1) * Math.sin(angle) * ts.height / 2 - Math.cos(angle) * ts.width / 2;
                double y = y2 - (top ? 1 : -1) * Math.cos(angle) * ts.height / 2 - Math.sin(angle) * ts.width / 2;
                this._setTextAngle(_Utility._radianToDegree(angle));
                // The layout rectangle is centred on (x, y). The same point is stored next as the
                // text location.
                base._layout(render, DrawingFactory.buildRectangle(x - ts.width / 2, y - ts.height / 2, ts.width, ts.height), context);
                this._setTextLocation(DrawingFactory.buildPoint(x, y));
            } else {
                // Because top can only be true for horizontal orientation, this branch always
                // places the title at the bottom of the rectangle.
                double x = rectangle.left + rectangle.width / 2 - ts.width / 2;
                double y;
                if (top) {
                    y = rectangle.top;
                } else {
                    y = rectangle.bottom - ts.height;
                }
                base._layout(render, DrawingFactory.buildRectangle(x, y, ts.width, ts.height), context);
            }
        }
    }
}
