namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Common part of the graphics shapes: the style, clipping and transform they are drawn with.
    /// Drawing applies the style around the shape's own render call; hit testing maps the point back
    /// through the transform before testing the shape's own geometry.
    /// </summary>
    public abstract class _BaseGraphicsShape : IGraphicsShape, IWithContains
    {
        private readonly IStyle _style;
        private readonly IClippingRegion _clipping;
        private readonly IMatrix _transform;

        protected _BaseGraphicsShape(IStyle style, IClippingRegion clipping, IMatrix transform)
        {
            _style = style;
            _clipping = clipping;
            _transform = transform;
        }

        public IStyle _getStyle()
        {
            return _style;
        }

        public IClippingRegion _getClipping()
        {
            return _clipping;
        }

        public IMatrix _getTransform()
        {
            return _transform;
        }

        public void _draw(IRender render)
        {
            render.beginTransform();
            _StyleUtility._clearStyle(render);
            if (_style != null)
            {
                _StyleUtility._applyAllStyle(render, _style);
            }
            _drawShape(render, _clipping, _transform);
            render.restoreTransform();
        }

        public bool _contains(IPoint point)
        {
            return _contains(point.x, point.y);
        }

        public bool _contains(double x, double y)
        {
            if (_clipping != null && !_clipping._contains(x, y))
            {
                return false;
            }
            if (_transform != null)
            {
                var local = _transform.clone().invert().transformPoint(x, y);
                x = local.x;
                y = local.y;
            }
            return _containsPoint(x, y);
        }

        public abstract IRectangle _getBoundingBox();

        /// <summary>
        /// Draws the shape with the style already applied to the render.
        /// </summary>
        protected abstract void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform);

        /// <summary>
        /// Hit test of a point given in the shape's own (untransformed) coordinates.
        /// </summary>
        protected abstract bool _containsPoint(double x, double y);

        /// <summary>
        /// Distance within which a point counts as on a stroked outline.
        /// </summary>
        protected double _hitTestPadding()
        {
            return _ShapeUtil._getAppropriateHitestPaddingBy(_style != null ? _style.strokeWidth : null);
        }

        protected static IRectangle _boundsOf(System.Collections.Generic.List<double> xs, System.Collections.Generic.List<double> ys)
        {
            if (xs == null || ys == null || xs.Count == 0 || ys.Count == 0)
            {
                return DrawingFactory.buildRectangle(0, 0, 0, 0);
            }
            double left = xs[0], right = xs[0], top = ys[0], bottom = ys[0];
            foreach (var x in xs)
            {
                left = x < left ? x : left;
                right = x > right ? x : right;
            }
            foreach (var y in ys)
            {
                top = y < top ? y : top;
                bottom = y > bottom ? y : bottom;
            }
            return DrawingFactory.buildRectangle(left, top, right - left, bottom - top);
        }
    }
}
