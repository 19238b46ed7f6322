/*
 * Builds an X symbol whose two diagonals run between the rectangle's corners through its center.
 * The style is derived from the caller's, and a rotation matrix is added only when an angle is
 * given.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class XSymbolDefinition : ISymbolDefinition
    {
        public string type { get; private set; }
        public XSymbolDefinition()
        {
            type = "x";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            IStyle newStyle = _StyleUtility._buildStyle(null, null, null, null, 2);
            _StyleUtility._applyAllStyle(newStyle, style);

            // For example, center (5,5), width 4 and height 2 give line1 from (3,4) to (7,6) and
            // line2 from (7,4) to (3,6), crossing at the center.
            List<IPoint> line1 = new List<IPoint>
            {
                DrawingFactory.buildPoint(rectangle.center.x - rectangle.width / 2, rectangle.center.y - rectangle.height / 2),
                DrawingFactory.buildPoint(rectangle.center.x + rectangle.width / 2, rectangle.center.y + rectangle.height / 2)
            };
            // strokeWidth is read from the style after _applyAllStyle, so both line shapes take
            // its merged value.
            IPolylineShape xShape1 = new _PolylineShape(line1, newStyle.strokeWidth);

            List<IPoint> line2 = new List<IPoint>
            {
                DrawingFactory.buildPoint(rectangle.center.x + rectangle.width / 2, rectangle.center.y - rectangle.height / 2),
                DrawingFactory.buildPoint(rectangle.center.x - rectangle.width / 2, rectangle.center.y + rectangle.height / 2)
            };
            IPolylineShape xShape2 = new _PolylineShape(line2, newStyle.strokeWidth);

            IMatrix matrix = null;
            if (angle != null)
            {
                matrix = new Matrix();
                // Degrees are converted to radians and turned about the center, so 45 becomes π/4
                // and both lines turn together.
                matrix.rotate(angle.Value * Math.PI / 180.0, rectangle.center);
            }

            return new XSymbol(xShape1, xShape2, newStyle, matrix, rectangle);
        }
    }
}
