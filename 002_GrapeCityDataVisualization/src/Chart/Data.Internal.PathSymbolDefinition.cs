/*
 * Turns a stored path into a symbol placed inside a requested rectangle. createSymbol starts from
 * a default style, overlays the caller's style, and measures the path's bounds. For some layouts
 * it shrinks the target rectangle to the path's aspect ratio. It then builds a matrix that maps
 * the path bounds onto that rectangle.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// Defines the symbol definition with path.
    /// </summary>
    public class _PathSymbolDefinition : ISymbolDefinition
    {
        private readonly IPath _path;

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string type { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="_PathSymbolDefinition"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="path">The path.</param>
        public _PathSymbolDefinition(string type, IPath path)
        {
            this.type = type;
            // A null path is replaced by whatever the default builder makes from null, so
            // createSymbol never gets a null path.
            this._path = path == null ? _PathBuilder._defaultPathBuilder._buildPath(null) : path;
        }

        /// <summary>
        /// Create a path.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="style">The style.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="symbolLayout">The symbol layout.</param>
        /// <returns>_PathSymbol.</returns>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            var path = this._path;

            var vStyle = _StyleUtility._buildStyle(null, null, null, null, 1, null, false);
            _StyleUtility._applyAllStyle(vStyle, style);
            var r = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);
            // Other layout values keep the caller's rectangle as given, so the path is stretched
            // to fill it.
            if (symbolLayout == null || symbolLayout == SymbolLayout.ResizeWhenLabelVisible)
            {
                rectangle = this._fitToRectangle(rectangle, r);
            }

            var matrix = this._buildMatrix(r, rectangle, angle);
            return new _PathSymbol(path, vStyle, matrix, rectangle);
        }

        private IMatrix _buildMatrix(IRectangle a, IRectangle b, double? c)
        {
            // Zero-width or zero-height bounds keep a scale of 1, so there is no division by zero.
            var sx = a.width == 0 ? 1 : b.width / a.width;
            var sy = a.height == 0 ? 1 : b.height / a.height;
            var matrix = new Matrix();

            // The translation moves the path's center onto the target's center. Rotation and
            // scaling both pivot on the path's own center.
            matrix.translate(b.center.x - a.center.x, b.center.y - a.center.y);
            if (c != null)
            {
                matrix.rotate(c.Value * TypeScript.Math.PI / 180, a.center);
            }
            _MatrixUtility._scaleAt(matrix, sx, sy, a.center);
            return matrix;
        }


        private IRectangle _fitToRectangle(IRectangle a, IRectangle b)
        {
            // Bounds of zero width or height have no aspect ratio, so the target is returned
            // unchanged.
            if (b.width == 0 || b.height == 0)
            {
                return a;
            }
            // For example, 20x10 bounds (ratio 2) in a 30x30 target: height 30 gives width 60,
            // which is wider than 30. So width becomes 30 and height 15, and top shifts down by
            // 7.5 to center it.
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
