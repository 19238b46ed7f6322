/*
 * Turns a bounding rectangle and a style into a dot symbol. The arc is centered in the rectangle,
 * and its radii are half the rectangle's width and height. The style starts with stroke width 1
 * and takes the caller's style on top, and a rotation matrix is added only when an angle is given.
 */
namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示图形样式[圆点]定义
    /// </summary>
    public class _DotSymbolDefinition : ISymbolDefinition
    {
        private string _type;
        /// <inheritdoc/>
        public string type { get { return _type; } private set { _type = value; } }

        /// <inheritdoc/>
        public _DotSymbolDefinition()
        {
            type = "dot";
        }

        #region createSymbol

        /// <summary>
        /// 创建一个 ISymbol 对象
        /// </summary>
        /// <param name="rectangle">ISymbol 的边界</param>
        /// <param name="style">ISymbol 的样式</param>
        /// <param name="angle">ISymbol 的角度[默认为undefined]</param>
        /// <param name="symbolLayout">ISymbol 的排布方式 ptStyle.symbolLayout[默认为undefined]</param>
        /// <returns><see cref="ISymbol"/> 绘制处理图形方式(圆点)的样式</returns>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            // For a 20 by 10 rectangle the radii are 10 and 5, so the dot fills the rectangle
            // exactly and becomes an ellipse whenever width and height differ.
            var dot = new _ArcShape(rectangle.center, rectangle.width / 2, rectangle.height / 2, 0, 0, _Utility._PI2);
            var styleT = _StyleUtility._buildStyle(null, null, null, null, 1, null, null);
            _StyleUtility._applyAllStyle(styleT, style);
            // With no angle the matrix stays null. An angle in degrees becomes radians, so 90
            // gives PI/2, and the rotation pivots on the rectangle center; symbolLayout is
            // ignored.
            IMatrix matrixT = null;
            if (angle != null)
            {
                matrixT = new Matrix(null);
                matrixT.rotate(angle.Value * System.Math.PI / 180, rectangle.center);
            }
            return new _DotSymbol(dot, styleT, matrixT, rectangle);
        }
        #endregion
    }
}
