/*
 * Builds a dash symbol as a horizontal two-point polyline through the rectangle center. Its style
 * starts from a default and then takes the caller's style. A rotation about the center is added
 * when an angle is given.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 一字线符号定义
    /// </summary>
    public class _DashSymbolDefinition:ISymbolDefinition
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string type
        {
            get;private set;
        }

        public _DashSymbolDefinition()
        {
            type = "dash";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle=null, SymbolLayout? symbolLayout = null)
        {
            var style1 = _StyleUtility._buildStyle(null, null, null, null, 2, "inline", null);
            _StyleUtility._applyAllStyle(style1, style);

            var points = new List<IPoint>();
            // Each endpoint lies 0.7 of the width from the center, so the line spans 1.4 widths.
            // For example, width 10 at center (0,0) gives a line from (-7,0) to (7,0).
            points.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.7, rectangle.center.y));
            points.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.7, rectangle.center.y));

            // The stroke width is read from style1 only after _applyAllStyle has run. Moving this
            // line above that call would change which value the shape gets.
            var dash = new _PolylineShape(points, style1.strokeWidth);
            IMatrix matrix = null;
            // A null angle leaves the matrix null. Otherwise the angle is changed from degrees to
            // radians and the line turns about the rectangle center, so 90 makes the dash
            // vertical.
            if (angle != null)
            {
                matrix = new Matrix();
                matrix.rotate(angle.Value * Math.PI / 180, rectangle.center);
            }
            return new _DashSymbol(dash, style1, matrix, rectangle);
        }
    }
}
