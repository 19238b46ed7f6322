/*
 * Ring segment geometry is fixed at construction and served as getters, as a bounding box, and as
 * one drawDonut call to the renderer. Hit testing checks the distance from the center first, then
 * the angle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A donut (ring) segment around a center between an inner and an outer radius, from a start
    /// angle over a sweep angle (radians); an inner radius of 0 gives a pie slice.
    /// </summary>
    public class _DonutGraphicsShape : _BaseGraphicsShape, IDonutGraphicsShape
    {
        private readonly double _centerX;
        private readonly double _centerY;
        private readonly double _innerRadius;
        private readonly double _radius;
        private readonly double _startAngle;
        private readonly double _sweepAngle;

        public _DonutGraphicsShape(double centerX, double centerY, double innerRadius, double radius, double startAngle, double sweepAngle, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _centerX = centerX;
            _centerY = centerY;
            _innerRadius = innerRadius;
            _radius = radius;
            _startAngle = startAngle;
            _sweepAngle = sweepAngle;
        }

        public double _getCenterX()
        {
            return _centerX;
        }

        public double _getCenterY()
        {
            return _centerY;
        }

        public IPoint _getCenter()
        {
            return DrawingFactory.buildPoint(_centerX, _centerY);
        }

        public double _getRadius()
        {
            return _radius;
        }

        public double _getInnerRadius()
        {
            return _innerRadius;
        }

        public double _getStartAngle()
        {
            return _startAngle;
        }

        public double _getSweepAngle()
        {
            return _sweepAngle;
        }

        /// <summary>
        /// The box covers the full circle whatever the sweep. For example, center (100, 50) and
        /// radius 20 give x 80, y 30, width 40, height 40.
        /// </summary>
        public override IRectangle _getBoundingBox()
        {
            return DrawingFactory.buildRectangle(_centerX - _radius, _centerY - _radius, _radius * 2, _radius * 2);
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            // The renderer takes the outer radius before the inner one, the reverse of the
            // constructor's order.
            render.drawDonut(_centerX, _centerY, _radius, _innerRadius, _startAngle, _sweepAngle, clipping, transform);
        }

        protected override bool _containsPoint(double x, double y)
        {
            var dx = x - _centerX;
            var dy = y - _centerY;
            var distance = TypeScript.Math.sqrt(dx * dx + dy * dy);
            // A distance exactly equal to either radius counts as inside.
            if (distance < _innerRadius || distance > _radius)
            {
                return false;
            }
            // A sweep of a full turn or more, in either direction, covers every angle, so the
            // angle test is skipped.
            if (TypeScript.Math.abs(_sweepAngle) >= _Utility._PI2)
            {
                return true;
            }
            var angle = _LayoutHelper.__getAngleByPoints(DrawingFactory.buildPoint(x, y), _getCenter());
            // A negative sweep is turned into an ascending range. For example, start 1 and sweep
            // -0.5 give from 0.5 to 1.
            var from = _sweepAngle >= 0 ? _startAngle : _startAngle + _sweepAngle;
            var to = _sweepAngle >= 0 ? _startAngle + _sweepAngle : _startAngle;
            return _LayoutHelper.__isFitAngle(angle, from, to);
        }
    }
}
