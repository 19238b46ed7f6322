/*
 * Holds one line of text in a fixed box given by its left, top, width and height. The edge
 * getters, the bounding box and hit testing all derive from those four values, and drawing hands
 * the text to the render at the box's left edge and bottom.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// A single line of text drawn from the left-top corner of its measured box.
    /// </summary>
    public class _TextGraphicsShape : _BaseGraphicsShape, ITextGraphicsShape
    {
        private readonly string _text;
        private readonly double _left;
        private readonly double _top;
        private readonly double _width;
        private readonly double _height;

        public _TextGraphicsShape(string text, double left, double top, double width, double height, IStyle style, IClippingRegion clipping = null, IMatrix transform = null)
            : base(style, clipping, transform)
        {
            _text = text;
            _left = left;
            _top = top;
            _width = width;
            _height = height;
        }

        public string _getText()
        {
            return _text;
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

        public double _getWidth()
        {
            return _width;
        }

        public double _getHeight()
        {
            return _height;
        }

        public override IRectangle _getBoundingBox()
        {
            return DrawingFactory.buildRectangle(_left, _top, _width, _height);
        }

        protected override void _drawShape(IRender render, IClippingRegion clipping, IMatrix transform)
        {
            // The y given is the bottom of the box, top plus height, not its top; the clipping and
            // transform passed in are handed on unchanged.
            render.drawSingleLineString(_text, _left, _top + _height, clipping, transform);
        }

        protected override bool _containsPoint(double x, double y)
        {
            // Edges count as inside; the point is tested against the stored box with no transform
            // applied here.
            return x >= _left && x <= _left + _width && y >= _top && y <= _top + _height;
        }
    }
}
