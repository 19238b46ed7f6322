/*
 * Builds triangle symbols from a bounding rectangle. createSymbol computes three points and wraps
 * them in a polygon. It merges a default style with the caller's and adds a rotation matrix when
 * an angle is given.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TriangleSymbolDefinition : ISymbolDefinition
    {
        public String type { get; private set; }

        public _TriangleSymbolDefinition()
        {
            this.type = "triangle";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, Double? angle = null, SymbolLayout? symbolLayout = null)
        {
            IPoint point1 = DrawingFactory.buildPoint(rectangle.left + rectangle.width / 2, rectangle.top);
            // The base sits (width / 2) / 1.5 below the top, so the height is width / 3 whatever
            // the rectangle's height; left 0, top 0, width 30 gives (15, 0), (0, 10), (30, 10).
            IPoint point2 = DrawingFactory.buildPoint(rectangle.left, (rectangle.width / 2) / 1.5D + rectangle.top);
            IPoint point3 = DrawingFactory.buildPoint(rectangle.right, point2.y);
            List<IPoint> points = new List<IPoint>();
            points.Add(point1);
            points.Add(point2);
            points.Add(point3);

            IPolygonShape triangleShape = new _PolygonShape(points);

            IStyle triangleStyle = _StyleUtility._buildStyle(null, null, null, null, 1, null, null);
            _StyleUtility._applyAllStyle(triangleStyle, style);

            Matrix matrix = null;
            // Degrees become radians, e.g. 90 gives π/2, turning about the rectangle's center; no
            // angle leaves the matrix null.
            if (angle != null)
            {
                matrix = new Matrix(null);
                matrix.rotate((double)angle * Math.PI / 180, rectangle.center);
            }

            return new _TriangleSymbol(triangleShape, triangleStyle, matrix, rectangle);
        }
    }
}
