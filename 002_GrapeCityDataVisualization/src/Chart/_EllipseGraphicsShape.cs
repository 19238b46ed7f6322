/*
 * An ellipse whose center and radii are fixed at construction. It reports the axis-aligned box
 * around it and hands drawing to the render's ellipse call, with the clipping and transform it is
 * given. It tests points with the normalized ellipse equation.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An ellipse with the given center and radii.
    /// </summary>
    public class _EllipseGraphicsShape : _BaseGraphicsShape, IEllipseGraphicsShape
    {
        private readonly double _centerX;
        private readonly double _centerY;
        private readonly double _radiusX;
        private readonly double _radiusY;

        public _EllipseGraphicsShape(double centerX, double centerY, double radiusX, double radiusY, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _centerX = centerX;
            _centerY = centerY;
            _radiusX = radiusX;
            _radiusY = radiusY;
        }

        public double _getCenterX()
        {
            return _centerX;
        }

        public double _getCenterY()
        {
            return _centerY;
        }

        public double _getRadiusX()
        {
            return _radiusX;
        }

        public double _getRadiusY()
        {
            return _radiusY;
        }

        /// <summary>
        /// The box runs from center minus radius to twice each radius. For example, center (10,20)
        /// and radii (5,3) give left 5, top 17, width 10 and height 6.
        /// </summary>
        public override IRectangle _getBoundingBox()
        {
            return DrawingFactory.buildRectangle(_centerX - _radiusX, _centerY - _radiusY, _radiusX * 2, _radiusY * 2);
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            render.drawEllipse(_centerX, _centerY, _radiusX, _radiusY, clipping, transform);
        }

        /// <summary>
        /// A zero or negative radius means no point is inside, which also keeps the divisions below
        /// from dividing by zero. Points on the outline count as inside. For example, center (0,0),
        /// radii (4,2) and point (2,1) give 0.25 + 0.25 = 0.5, which is inside.
        /// </summary>
        protected override bool _containsPoint(double x, double y)
        {
            if (_radiusX <= 0 || _radiusY <= 0)
            {
                return false;
            }
            var dx = (x - _centerX) / _radiusX;
            var dy = (y - _centerY) / _radiusY;
            return dx * dx + dy * dy <= 1;
        }
    }
}
