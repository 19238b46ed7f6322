/*
 * Turns a bounding rectangle into a box symbol. The box shape copies the rectangle's center, width
 * and height. The style starts from a default built by _StyleUtility, and the caller's style is
 * then applied onto it. A rotation matrix is built only when an angle is given.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 正方形符号定义
    /// </summary>
    public class _BoxSymbolDefinition:ISymbolDefinition
    {
        /// <summary>
        /// 类型
        /// </summary>
        public string type
        {
            get;private set;
        }

        public _BoxSymbolDefinition()
        {
            type = "box";
        }

        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle= null, SymbolLayout? symbolLayout = null)
        {
            var box = new _RectangleShape(rectangle.center.x, rectangle.center.y, rectangle.width, rectangle.height, 0);
            var s = _StyleUtility._buildStyle(null, null, null, null, 1, null, null);
            _StyleUtility._applyAllStyle(s, style);
            IMatrix matrix = null;
            // With no angle the matrix stays null. A given angle is taken in degrees and changed
            // to radians, so 90 becomes π/2, and the rotation turns about the rectangle center.
            if(angle!=null)
            {
                matrix = new Matrix();
                matrix.rotate(angle.Value*Math.PI / 180, rectangle.center);
            }
            return new _BoxSymbol(box, s, matrix, rectangle);
        }
    }
}
