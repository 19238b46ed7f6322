/*
 * Holds a mutable axis-aligned rectangle as left, top, width and height. Right, bottom, center and
 * the bounding box are computed from those four values on each call. The rectangle is drawn
 * through the render's drawRect and hit-tested against its own edges. Because the edges are
 * derived rather than stored, a setter such as _setWidth moves the right edge, the center and the
 * bounding box at once.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// An axis-aligned rectangle given by its left-top corner and size; the corner and size can be
    /// changed after it is built.
    /// </summary>
    public class _RectangleGraphicsShape : _BaseGraphicsShape, IRectangleGraphicsShape
    {
        private double _left;
        private double _top;
        private double _width;
        private double _height;

        public _RectangleGraphicsShape(double left, double top, double width, double height, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _left = left;
            _top = top;
            _width = width;
            _height = height;
        }

        public double _getLeft()
        {
            return _left;
        }

        public double _getRight()
        {
            return _left + _width;
        }

        public double _getTop()
        {
            return _top;
        }

        public double _getBottom()
        {
            return _top + _height;
        }

        public IPoint _getCenter()
        {
            // The center is the midpoint of each side. For example, left 10 with width 20 and top
            // 0 with height 40 gives the point (20, 20).
            return DrawingFactory.buildPoint(_left + _width / 2, _top + _height / 2);
        }

        public double _getWidth()
        {
            return _width;
        }

        public double _getHeight()
        {
            return _height;
        }

        public void _setLeft(double value)
        {
            _left = value;
        }

        public void _setTop(double value)
        {
            _top = value;
        }

        public void _setWidth(double value)
        {
            _width = value;
        }

        public void _setHeight(double value)
        {
            _height = value;
        }

        public override IRectangle _getBoundingBox()
        {
            return DrawingFactory.buildRectangle(_left, _top, _width, _height);
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            // The clipping and transform passed in by the base class are handed straight to the
            // render along with the stored corner and size.
            render.drawRect(_left, _top, _width, _height, clipping, transform);
        }

        protected override bool _containsPoint(double x, double y)
        {
            // The edges count as inside. With left 10 and width 20, both x 10 and x 30 hit. With a
            // negative width or height, no x or y passes.
            return x >= _left && x <= _left + _width && y >= _top && y <= _top + _height;
        }
    }
}
