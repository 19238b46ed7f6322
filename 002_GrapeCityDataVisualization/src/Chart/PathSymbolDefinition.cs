/*
 * Fits a stored vector path into a target rectangle as a symbol. createSymbol starts from a style
 * with stroke width 1 and lays the caller's style over it. It then measures the path's bounds and,
 * unless the layout is Stretch, shrinks the target rectangle to the path's aspect ratio, centered.
 * buildSymbolMatrix then maps the path bounds onto that rectangle.
 */
using System;

namespace GrapeCity.DataVisualization.Chart
{
    public class PathSymbolDefinition : ISymbolDefinition
    {
        private readonly IPath _path;

        public string type { get; private set; }

        public PathSymbolDefinition(string type, IPath path)
        {
            this.type = type;
            // With no path given, the default path builder is called with null, so _path is never
            // left null.
            this._path = path != null ? path : _PathBuilder._defaultPathBuilder._buildPath(null);
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style,
            double? angle = null, SymbolLayout? symbolLayout = null)
        {
            IStyle buildStyle = null;
            double? strokeWidth = null;

            buildStyle = _StyleUtility._buildStyle(strokeWidth, null, strokeWidth, null, 1, null, false);
            _StyleUtility._applyAllStyle(buildStyle, style);

            var bounds = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(_path);

            // Only Stretch keeps the whole rectangle and lets the path distort; any other layout,
            // including a null one, gets the aspect-preserving rectangle.
            if (symbolLayout != SymbolLayout.Stretch)
            {
                rectangle = buildSymbolRectangle(rectangle, bounds);
            }

            var matrix = buildSymbolMatrix(bounds, rectangle, angle);
            return new PathSymbol(this._path, buildStyle, matrix, rectangle);
        }

        /// <summary>
        /// Moves the path's center onto the rectangle's center, optionally rotates, and scales per
        /// axis, with the rotation and scaling both pivoting on the source center.
        /// </summary>
        private IMatrix buildSymbolMatrix(IRectangle sourceBounds, IRectangle rectangle, double? angle)
        {
            // A zero-size axis gets ratio 1 instead of dividing by zero, so a flat path keeps its
            // thickness on that axis.
            var xRatio = sourceBounds.width == 0 ? 1 : rectangle.width / sourceBounds.width;
            var yRatio = sourceBounds.height == 0 ? 1 : rectangle.height / sourceBounds.height;

            var matrix = new Matrix(null);
            matrix.translate(rectangle.center.x - sourceBounds.center.x, rectangle.center.y - sourceBounds.center.y);
            if (angle != null)
            {
                // The angle arrives in degrees and is converted to radians for rotate.
                matrix.rotate(angle.Value * Math.PI / 180, sourceBounds.center);
            }

            _MatrixUtility._scaleAt(matrix, xRatio, yRatio, sourceBounds.center);

            return matrix;
        }

        /// <summary>
        /// Fits the path's aspect ratio inside bounds, centered. Example: bounds 100x50 with a
        /// square path gives scaledWidth 50, so left moves by 25 and the result is 50x50. A path
        /// with ratio 4 gives scaledWidth 200, which exceeds 100, so the result is 100x25 and top
        /// moves by 12.5.
        /// </summary>
        private IRectangle buildSymbolRectangle(IRectangle bounds, IRectangle sourceBounds)
        {
            // A degenerate path has no usable ratio, so bounds is returned unchanged.
            if (sourceBounds.width == 0 || sourceBounds.height == 0)
            {
                return bounds;
            }

            var ratio = sourceBounds.width / sourceBounds.height;
            var scaledWidth = bounds.height * ratio;
            var left = bounds.left;
            var height = bounds.height;
            var top = bounds.top;
            if (scaledWidth <= bounds.width)
            {
                double needAddWidth = bounds.width - scaledWidth; // 计算扩大后的补充值
                if (needAddWidth > 0)
                    left += needAddWidth / 2; // 水平居中偏移
            }
            else
            {
                scaledWidth = bounds.width;
                height = scaledWidth / ratio;
            }
            var needAddHeight = bounds.height - height; 
            if (needAddHeight > 0)
                top += needAddHeight / 2; // 顶部居中偏移

            return DrawingFactory.buildRectangle(left, top, scaledWidth, height);
        }
    }
}
