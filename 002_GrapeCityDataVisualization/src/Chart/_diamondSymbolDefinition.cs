/*
 * Builds a diamond symbol from four vertices placed on the vertical and horizontal lines through
 * the rectangle center. Its style starts from a default that the caller's style is then applied
 * onto. A rotation about the center is added only when an angle is supplied.
 */
using GrapeCity.DataVisualization.TypeScript;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 菱形符号定义
    /// </summary>
    public class _DiamondSymbolDefinition:ISymbolDefinition
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string type
        {
            get;private set;
        }

        public _DiamondSymbolDefinition()
        {
            type = "diamond";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle= null, SymbolLayout? symbolLayout = null)
        {
            var points = new List<IPoint>();
            // Vertices go in the order y minus, x plus, y plus, x minus. Each lies 0.7 of the
            // height or width from the center, so the diamond reaches past the rectangle's edges.
            // For example, a 10 by 10 rectangle at (0,0) gives (0,-7), (7,0), (0,7) and (-7,0).
            points.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y - rectangle.height * 0.7));
            points.push(DrawingFactory.buildPoint(rectangle.center.x + rectangle.width * 0.7, rectangle.center.y));
            points.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y + rectangle.height * 0.7));
            points.push(DrawingFactory.buildPoint(rectangle.center.x - rectangle.width * 0.7, rectangle.center.y));
            var diamond = new _PolygonShape(points);
            var s = _StyleUtility._buildStyle(null, null, null, null, 1, null, null);
            _StyleUtility._applyAllStyle(s, style);
            IMatrix matrix = null;
            // With no angle the matrix stays null. A given angle in degrees is changed to radians,
            // so 45 becomes π/4, and the diamond turns about the rectangle center.
            if (angle != null)
            {
                matrix = new Matrix();
                matrix.rotate(angle.Value*Math.PI / 180, rectangle.center);
            }
            return new _DiamondSymbol(diamond, s, matrix, rectangle);
        }
    }
}
