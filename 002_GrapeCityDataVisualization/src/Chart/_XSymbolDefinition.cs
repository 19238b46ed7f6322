/*
 * Builds X symbols from a bounding rectangle. createSymbol merges a default style with the
 * caller's and lays two diagonals corner to corner through the rectangle's center. It adds a
 * rotation matrix when an angle is given.
 */
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    public class _XSymbolDefinition : ISymbolDefinition
    {
        public String type { get; private set; }

        public _XSymbolDefinition()
        {
            this.type = "x";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, Double? angle = null, SymbolLayout? symbolLayout = null)
        {
            IStyle xLineStyle;
            IMatrix matrix;

            xLineStyle = _StyleUtility._buildStyle(null, null, null, null, 2, null, null);
            _StyleUtility._applyAllStyle(xLineStyle, style);

            List<IPoint> points1 = new List<IPoint>();
            // The first diagonal runs top-left to bottom-right; for center (10, 10), width 8,
            // height 6 it is (6, 7) to (14, 13), and the second is (14, 7) to (6, 13).
            points1.Add(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * -0.5, rectangle.center.y - rectangle.height * 0.5));
            points1.Add(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y + rectangle.height * 0.5));
            // strokeWidth is read after the merge, so both shapes get the merged style's width.
            IPolylineShape xLineShape1 = new _PolylineShape(points1, xLineStyle.strokeWidth);

            List<IPoint> points2 = new List<IPoint>();
            points2.Add(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.5, rectangle.center.y - rectangle.height * 0.5));
            points2.Add(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * -0.5, rectangle.center.y + rectangle.height * 0.5));
            IPolylineShape xLineShape2 = new _PolylineShape(points2, xLineStyle.strokeWidth);

            // Degrees are converted to radians and the rotation is about the rectangle's center; a
            // null angle leaves the matrix null.
            if (angle != null)
            {
                matrix = new Matrix(null);
                matrix.rotate((double)angle * Math.PI / 180, rectangle.center);
            }
            else
            {
                matrix = null;
            }

            return new _XSymbol(xLineShape1, xLineShape2, xLineStyle, matrix, rectangle);
        }
    }
}
