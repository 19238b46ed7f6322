/*
 * Builds a triangle symbol in a given rectangle from three vertices and a style derived from the
 * caller's. It adds a rotation matrix only when an angle is given.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class TriangleSymbolDefinition : ISymbolDefinition
    {
        public string type { get; private set; }
        public TriangleSymbolDefinition()
        {
            type = "triangle";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            List<IPoint> triangleShape = new List<IPoint>();
            double height = 2.0;
            IPoint p3 = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top);
            // With height fixed at 2.0, the base sits width / 4 below the top whatever the
            // rectangle height. For example, left 0, top 0 and width 8 give apex (4,0) and base
            // (0,2) to (8,2).
            IPoint p1 = DrawingFactory.buildPoint(rectangle.left, p3.y + rectangle.width / (2 * height));
            IPoint p2 = DrawingFactory.buildPoint(rectangle.right, p1.y);

            triangleShape.push(p3);
            triangleShape.push(p1);
            triangleShape.push(p2);

            IPolygonShape triangle = new _PolygonShape(triangleShape);

            IStyle newStyle = _StyleUtility._buildStyle(null, null, null, null, 1);
            _StyleUtility._applyAllStyle(newStyle, style);

            IMatrix matrix = null;
            if (angle != null)
            {
                matrix = new Matrix();
                // The angle is in degrees and is converted to radians before turning about the
                // rectangle center, so 90 becomes π/2.
                matrix.rotate(angle.Value * Math.PI / 180.0, rectangle.center);
            }
            return new TriangleSymbol(triangle, newStyle, matrix, rectangle);
        }
    }
}
