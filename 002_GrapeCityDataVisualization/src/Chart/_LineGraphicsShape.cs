/*
 * Stores the two endpoints of a line segment. It reports the bounding box from those endpoints and
 * draws the line through the render's drawLine, using the clipping and transform the base passes
 * in. Hit-testing measures a point's distance to the segment and compares it with the base
 * padding.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A straight line from (x0, y0) to (x1, y1).
    /// </summary>
    public class _LineGraphicsShape : _BaseGraphicsShape, ILineGraphicsShape
    {
        private readonly double _x0;
        private readonly double _y0;
        private readonly double _x1;
        private readonly double _y1;

        public _LineGraphicsShape(double x0, double y0, double x1, double y1, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _x0 = x0;
            _y0 = y0;
            _x1 = x1;
            _y1 = y1;
        }

        public double _getX0()
        {
            return _x0;
        }

        public double _getY0()
        {
            return _y0;
        }

        public double _getX1()
        {
            return _x1;
        }

        public double _getY1()
        {
            return _y1;
        }

        public override IRectangle _getBoundingBox()
        {
            // The box is built from both x values and both y values, so the order of the endpoints
            // does not matter.
            return _boundsOf(new List<double> { _x0, _x1 }, new List<double> { _y0, _y1 });
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            render.drawLine(_x0, _y0, _x1, _y1, clipping, transform);
        }

        protected override bool _containsPoint(double x, double y)
        {
            // A point counts as a hit when its distance is at most _hitTestPadding(). For example,
            // with padding 3, a distance of 2 hits and a distance of 4 misses.
            var distance = _ShapeUtil.DisPointToSegement(DrawingFactory.buildPoint(x, y), DrawingFactory.buildPoint(_x0, _y0), DrawingFactory.buildPoint(_x1, _y1));
            return distance <= _hitTestPadding();
        }
    }
}
