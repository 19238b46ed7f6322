namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the symbol definition with image icon.
    /// </summary>
    public class _ImageSymbolDefinition : ISymbolDefinition
    {
        private readonly IImageInfo _image;

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string type { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="_ImageSymbolDefinition"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="image">The image.</param>
        public _ImageSymbolDefinition(string type, IImageInfo image)
        {
            this.type = type;
            this._image = image;
        }

        /// <summary>
        /// Create a symbol with image.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="style">The style.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="symbolLayout">The symbol layout.</param>
        /// <returns>_ImageSymbol.</returns>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            var image = this._image;
            var width = _Utility._toNonNullNumber(image.width);
            var height = _Utility._toNonNullNumber(image.height);

            if (width <= 0 || height <= 0)
            {
                return null;
            }
            var vStyle = _StyleUtility._buildStyle(null, null, null, null, 1, null);

            _StyleUtility._applyAllStyle(vStyle, style);

            var r = DrawingFactory.buildRectangle(0, 0, width, height);
            if (symbolLayout == null || symbolLayout == SymbolLayout.ResizeWhenLabelVisible)
            {
                rectangle = this._fitToRectangle(rectangle, r);
            }
            IMatrix matrix = null;
            if (angle != null)
            {
                matrix = new Matrix();
                matrix.rotate(angle.Value * TypeScript.Math.PI / 180, rectangle.center);
            }
            return new _ImageSymbol(image, vStyle, matrix, rectangle);
        }

        private IRectangle _fitToRectangle(IRectangle a, IRectangle b)
        {
            var h = b.width / b.height;
            double width, height;
            height = a.height;
            width = height * h;
            if (width > a.width)
            {
                width = a.width;
                height = width / h;
            }
            var w = (a.width - width);
            var v = (a.height - height);
            var left = a.left;
            var top = a.top;
            if (w > 0)
            {
                left += w / 2;
            }
            if (v > 0)
            {
                top += v / 2;
            }
            return DrawingFactory.buildRectangle(left, top, width, height);
        }
    }
}
