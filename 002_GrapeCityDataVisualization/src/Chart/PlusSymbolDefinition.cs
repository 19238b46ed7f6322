/*
 * Builds plus symbols from a target rectangle. A vertical and a horizontal segment are centered in
 * the rectangle, with a default stroke width of 2 overridden by the caller's style. A rotation
 * matrix is added only when an angle is given.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class PlusSymbolDefinition : ISymbolDefinition
    {
        public string type { get; private set; }

        public PlusSymbolDefinition()
        {
            type = "plus";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style,
            double? angle = null, SymbolLayout? symbolLayout = null)
        {
            IStyle buildStyle = null;

            var points1 = new List<IPoint>();
            // Each arm reaches 55% of the half-extent from the center. Example: height 20 and
            // center y 50 give a vertical arm from 44.5 to 55.5.
            points1.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y - rectangle.height / 2.0 * 55 / 100f));
            var points2 = new List<IPoint>();
            points2.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width / 2.0 * 55 / 100f, rectangle.center.y));

            {
                double? size = null;
                buildStyle = _StyleUtility._buildStyle(size, null, size, null, 2);
            }
            _StyleUtility._applyAllStyle(buildStyle, style);

            points1.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y + rectangle.height / 2.0 * 55 / 100f));
            points2.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width / 2.0 * 55 / 100f, rectangle.center.y));
            // The stroke width is read after the caller's style is applied, so a caller-supplied
            // width reaches both lines.
            var lineShape2 = new _PolylineShape(points2, buildStyle.strokeWidth);
            var lineShape1 = new _PolylineShape(points1, buildStyle.strokeWidth);

            IMatrix matrix = null;
            if (angle != null)
            {
                matrix = new Matrix(null);
                // The rotation is converted from degrees to radians and pivots on the rectangle
                // center, so the plus turns in place.
                matrix.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }

            return new PlusSymbol(lineShape1, lineShape2, buildStyle, matrix, rectangle);
        }
    }
}
