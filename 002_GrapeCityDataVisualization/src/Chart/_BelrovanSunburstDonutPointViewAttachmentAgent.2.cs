/*
 * Places data labels on sunburst and donut segments in polar terms. The anchor starts at the
 * segment's middle angle, halfway between the inner and outer radius. Placement values move it to
 * the outer or inner radius, or to the start or end angle, and it is then converted to a point
 * around the view center. Offset directions are the radial unit vector and its perpendicular,
 * reversed where an axis's far direction is negative. A horizontal angle gets a radial-horizontal
 * junction layouter; any other angle gets a rotation and a radial layouter with rotated base axes.
 */
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BelrovanSunburstDonutPointViewAttachmentAgent<TPointView> : _PointAttachmentAgent where TPointView : ISunburstPointView
    {
        private readonly IPointView _pointView;
        private readonly IGCESDataLabelOption _option;
        private readonly IRotatableLabelShapePrototype _shape;

        protected IPointView _view()
        {
            return this._pointView;
        }

        public override bool _filter(IQueryInterface obj)
        {
            // Accepts only sunburst point views; pointAttachmentInfo returns null for any other
            // view.
            return _view() is ISunburstPointView;
        }

        public override _PointAttachInfo pointAttachmentInfo(IQueryInterface obj)
        {
            if (this._pointView is ISunburstPointView)
            {
                ISunburstPointView sunburstPointView = this._pointView as ISunburstPointView;
                return _buildAttachmentInfo(sunburstPointView, _option.xPlacement, _option.yPlacement, _option.angle);
            }
            return null;
        }

        public _BelrovanSunburstDonutPointViewAttachmentAgent(
          IPointView pointView,
          IGCESDataLabelOption option,
          IRotatableLabelShapePrototype shape)
        {
            this._pointView = pointView;
            this._option = option;
            this._shape = shape;
        }

        private bool _isSwappedAxes(IPlotView plotView)
        {
            // Sunburst views are treated as unswapped.
            return false;
        }

        private _PointAttachInfo _buildAttachmentInfo(
          ISunburstPointView pointView,
          DataLabelAxisPlacement xPlacement,
          DataLabelAxisPlacement yPlacement,
          DataLabelAngleType angle)
        {
            // An invisible segment gets no attachment info at all.
            if (!pointView._isVisible())
                return null;
            // Example: start 0, sweep π/2, radius 100 and inner radius 40 give num1 = π/4 and num2
            // = 70.
            double num1 = pointView._getStartAngle() + (pointView._getSweepAngle() / 2.0);
            double num2 = (pointView._getRadius() + pointView._getInnerRadius()) / 2.0;
            bool swaped = _isSwappedAxes(pointView._getPlotView());
            double xAxisPosition = BELROVANLabelUtil.xAxisPositionValue(pointView, xPlacement);
            double yAxisPosition = BELROVANLabelUtil.yAxisPositionValue(pointView, yPlacement);
            // Unswapped, a positive x placement moves the anchor to the outer radius and a
            // negative one to the inner radius. A positive y placement moves it to the end angle
            // (start plus sweep), and a negative one to the start angle.
            if (xAxisPosition != 0.0)
            {
                if (xAxisPosition > 0.0)
                {
                    if (swaped)
                        num1 = pointView._getStartAngle() + pointView._getSweepAngle();
                    else
                        num2 = pointView._getRadius();
                }
                else if (swaped)
                    num1 = pointView._getStartAngle();
                else
                    num2 = pointView._getInnerRadius();
            }

            if (yAxisPosition != 0.0)
            {
                if (yAxisPosition > 0.0)
                {
                    if (swaped)
                        num2 = pointView._getRadius();
                    else
                        num1 = pointView._getStartAngle() + pointView._getSweepAngle();
                }
                else if (swaped)
                    num2 = pointView._getInnerRadius();
                else
                    num1 = pointView._getStartAngle();
            }

            // A zero radius, for example an inner placement with inner radius 0, becomes 1, so the
            // anchor is not the center itself.
            if (num2 == 0.0)
                num2 = 1.0;

            _BELROVANPointAttachmenInfo obj = null;
            // Polar to cartesian around the view center. With center (200,150) and the example
            // values the point is about (249.5, 199.5).
            IPoint point = DrawingFactory.buildPoint(pointView._getCenter().x + (Math.cos(num1) * num2), (pointView._getCenter().y + Math.sin(new double?(num1)) * num2));
            IVector2d xOffsetDir;
            double num3;

            // xOffsetDir points radially along num1, and yOffsetDir is a quarter turn forward from
            // it.
            xOffsetDir = _Vector2dFactory._buildVector(Math.cos(num1), Math.sin(new double?(num1)));
            IVector2d yOffsetDir = _Vector2dFactory._buildVector(Math.cos(num1 + (Math.PI / 2.0)), Math.sin(new double?(num1 + (Math.PI / 2.0))));

            if (swaped)
            {
                IVector2d vector2d = yOffsetDir;
                yOffsetDir = xOffsetDir;
                xOffsetDir = vector2d;
            }

            if (BELROVANLabelUtil.xAxisFarDirection(pointView) < 0.0)
                xOffsetDir = xOffsetDir._reverse();

            if (BELROVANLabelUtil.yAxisFarDirection(pointView) < 0.0)
                yOffsetDir = yOffsetDir._reverse();

            if (angle == DataLabelAngleType.Horizontal)
            {
                // Keeps plain horizontal and vertical base axes, and stores num1 as radialAngle in
                // the returned info.
                this._shape._setJunctionLayouter(new _BELROVANRadialHorizontalLabelJunctionLayouter(this._option, this._shape));
                obj = new _BELROVANPointAttachmenInfo(point, _Vector2dFactory._buildHorizontalVector(), _Vector2dFactory._buildVerticalVector(), xOffsetDir, yOffsetDir);
                obj.radialAngle = num1;
            }
            else
            {
                var xAxis = _Vector2dFactory._buildVector(Math.cos(num1), Math.sin(new double?(num1)));
                // The base y axis turns a quarter turn backward from the radial direction, the
                // opposite way to yOffsetDir.
                var yAxis = _Vector2dFactory._buildVector(Math.cos(num1 - (Math.PI / 2.0)), Math.sin(new double?(num1 - (Math.PI / 2.0))));
                // num4 is the radial vector's angle to the horizontal. num3 takes -π/2 under the
                // same xor rule as the rectangle agent. It gains π when cos(num4 + num3) is
                // negative; for example, num4 = π with no -π/2 gives cos π = -1, so num3 becomes
                // π.
                double num4 = xAxis._angle(_Vector2dFactory._buildHorizontalVector());
                num3 = 0.0;
                if (BELROVANLabelUtil.xor(angle == DataLabelAngleType.ParallelToY, swaped))
                    num3 += -Math.PI / 2.0;
                if (Math.cos(num4 + num3) < 0.0)
                    num3 += Math.PI;
                this._shape._setAngle(num3);
                this._shape._setJunctionLayouter(new _BELROVANRadialLabelJunctionLayouter(this._option, this._shape));
                obj = new GrapeCity.DataVisualization.Chart._BELROVANPointAttachmenInfo(point, xAxis, yAxis, xOffsetDir, yOffsetDir);
            }
            // Both branches assign obj, so the swap state and placement values are written onto
            // whichever info was built.
            _BELROVANPointAttachmenInfo data = obj as _BELROVANPointAttachmenInfo;
            data.swapped = swaped;
            data.xposition = xAxisPosition;
            data.yposition = yAxisPosition;
            return data;
        }
    }
}
