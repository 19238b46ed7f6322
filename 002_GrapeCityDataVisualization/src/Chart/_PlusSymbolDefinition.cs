/*
 * Builds a plus symbol from a rectangle: one vertical and one horizontal segment crossing at the
 * rectangle center. The style starts with stroke width 2 and takes the caller's style on top, and
 * a rotation matrix is created only when an angle is given.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.Options;
using GrapeCity.DataVisualization.TypeScript;
using static System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示图形样式[加号]定义
    /// </summary>
    public class _PlusSymbolDefinition : ISymbolDefinition
    {
        private string _type;
        /// <inheritdoc/>
        public string type { get { return _type; } private set { _type = value; } }

        /// <summary>
        /// 创建一个 IPlusSymbol 对象
        /// </summary>
        public _PlusSymbolDefinition()
        {
            type = "plus";
        }
        #region createSymbol

        /// <summary>
        /// 创建一个 ISymbol 对象
        /// </summary>
        /// <param name="rectangle">ISymbol 的边界</param>
        /// <param name="style">ISymbol 的样式</param>
        /// <param name="angle">ISymbol 的角度[默认为undefined]</param>
        /// <param name="symbolLayout">ISymbol 的排布方式 ptStyle.symbolLayout[默认为undefined]</param>
        /// <returns><see cref="ISymbol"/> 绘制处理图形方式(加号)的样式</returns>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            // The default stroke width of 2 can be overridden by the caller's style in the next
            // step, and the resulting width is what both polylines receive.
            var styleT = _StyleUtility._buildStyle(null, null, null, null, 2, null, null);
            _StyleUtility._applyAllStyle(styleT, style);
            List<IPoint> verticalPoints = new List<IPoint>();
            // Each arm reaches 3/13 of the height from the center, so the vertical bar spans 6/13
            // of the rectangle; for a 26-high rectangle the endpoints sit 6 above and 6 below the
            // center.
            verticalPoints.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y - (rectangle.height * 3 / 13)));
            verticalPoints.push(DrawingFactory.buildPoint(rectangle.center.x, rectangle.center.y + (rectangle.height * 3 / 13)));
            var verticalLine = new _PolylineShape(verticalPoints, styleT.strokeWidth);
            List<IPoint> horizontalPoints = new List<IPoint>();
            // The same ratio applies to the width: for a 13-wide rectangle the arms reach 3 to
            // each side.
            horizontalPoints.push(DrawingFactory.buildPoint(rectangle.center.x - (rectangle.width * 3 / 13), rectangle.center.y));
            horizontalPoints.push(DrawingFactory.buildPoint(rectangle.center.x + (rectangle.width * 3 / 13), rectangle.center.y));
            var horizontalLine = new _PolylineShape(horizontalPoints, styleT.strokeWidth);
            // A null matrix means no rotation. An angle in degrees becomes radians and rotates
            // about the rectangle center; symbolLayout is not used.
            IMatrix matrixT = null;
            if (angle != null)
            {
                matrixT = new Matrix(null);
                matrixT.rotate(angle.Value * PI / 180, rectangle.center);
            }
            // The vertical segment becomes plusLine1 and the horizontal one plusLine2.
            return new _PlusSymbol(verticalLine, horizontalLine, styleT, matrixT, rectangle);
        }
        #endregion
    }
}
