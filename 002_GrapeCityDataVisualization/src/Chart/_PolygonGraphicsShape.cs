/*
 * Draws a closed polygon by handing its coordinate lists to the render, and uses the same lists
 * for its bounding box and its inside test.
 */
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A closed polygon through the points (xs[i], ys[i]).
    /// </summary>
    public class _PolygonGraphicsShape : _BaseGraphicsShape, IPolygonGraphicsShape
    {
        /// <summary>
        /// The lists are held as passed, not copied, so later changes the caller makes to them show
        /// in drawing, bounds and hit tests.
        /// </summary>
        private readonly List<double> _xs;
        private readonly List<double> _ys;

        public _PolygonGraphicsShape(List<double> xs, List<double> ys, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _xs = xs;
            _ys = ys;
        }

        public List<double> _getXs()
        {
            return _xs;
        }

        public List<double> _getYs()
        {
            return _ys;
        }

        public override IRectangle _getBoundingBox()
        {
            return _boundsOf(_xs, _ys);
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            render.drawPolygon(_xs, _ys, clipping, transform);
        }

        protected override bool _containsPoint(double x, double y)
        {
            // Only indices present in both lists count. Fewer than three such points enclose no
            // area, so no point is inside.
            var count = _xs.Count < _ys.Count ? _xs.Count : _ys.Count;
            if (count < 3)
            {
                return false;
            }
            var points = new List<IPoint>();
            for (var i = 0; i < count; i++)
            {
                points.Add(DrawingFactory.buildPoint(_xs[i], _ys[i]));
            }
            return new _PolygonShape(points)._contains(DrawingFactory.buildPoint(x, y));
        }
    }
}
