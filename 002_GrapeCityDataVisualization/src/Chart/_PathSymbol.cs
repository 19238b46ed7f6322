/*
 * Draws an arbitrary path as a symbol and tests points against it. _PathSymbolDefinition measures
 * the path's bounds and, for the zoom layout, shrinks the target rectangle to the path's aspect
 * ratio. It then builds a matrix that moves the path's bound center onto the target center and
 * rotates and scales it there. _PathSymbol renders the path through that matrix, and for hit
 * testing it undoes the scale by hand to check the point against the path's fill and stroke.
 */
using GrapeCity.DataVisualization.Options;
using static System.Math;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示图形样式的[路径]
    /// </summary>
    public class _PathSymbol : _BaseSymbol, IPathSymbol
    {
        #region ctor

        private IPath _path;
        /// <inheritdoc/>
        public IPath path { get { return _path; } private set { _path = value; } }

        /// <summary>
        /// Defaults to Nonzero, and createSymbol below never passes a value, so symbols built by
        /// the definition always use Nonzero.
        /// </summary>
        private PathFillType _fillType;
        /// <inheritdoc/>
        public PathFillType fillType { get { return _fillType; } private set { _fillType = value; } }

        /// <summary>
        /// 初始化 _PathSymbol 类
        /// </summary>
        /// <param name="path">设置路径</param>
        /// <param name="style">设置描边属性 和 填充属性</param>
        /// <param name="matrix">设置矩阵</param>
        /// <param name="rectangle">设置矩形</param>
        /// <param name="fillType">设置指示填充规则</param>
        public _PathSymbol(IPath path, IStyle style, IMatrix matrix, IRectangle rectangle, PathFillType fillType = PathFillType.Nonzero) : base(style, matrix, rectangle)
        {
            this.path = path;
            this.fillType = fillType;
        }
        #endregion
        #region render

        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="render">绘制指定图形</param>
        /// <param name="context">IRenderContext</param>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // Cap and join are fixed to butt and miter; the matrix maps path coordinates onto the
            // symbol's rectangle.
            render.drawPath(path, fillType, LineCap.Butt, LineJoin.Miter, null, matrix);
            render.restoreTransform();
        }
        #endregion
        #region other method

        /// <summary>
        /// 判断是否包含指定的点
        /// </summary>
        /// <param name="point">要判断的点</param>
        /// <returns>如果这个点在图形中则为 true，否则为 false</returns>
        public override bool contains(IPoint point)
        {
            // The base check runs first, and any point it rejects counts as a miss without further
            // work.
            if (!base.contains(point))
            {
                return false;
            }
            // Shifts the point into coordinates local to the symbol's rectangle.
            var _point = DrawingFactory.buildPoint(point.x - _rectangle.left,
                point.y - _rectangle.top);
            // The stroke tolerance falls back to 1 when there is no style or it has no stroke
            // width.
            var lineWidth = 1.0;
            if (style != null && style.strokeWidth != null)
            {
                lineWidth = style.strokeWidth.Value;
            }
            var r = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(path);
            // Maps the local point into path space: it takes the offset from the rectangle center,
            // divides it by the matrix's x and y scale entries values[0] and values[3], then adds
            // the path bound center. For example, a 40-wide rectangle around a path 20 wide has
            // scale 2, so local x 30 lands (30 - 20) / 2 = 5 units right of the path center.
            var p = DrawingFactory.buildPoint((_point.x - _rectangle.width / 2) / matrix.values[0] + r.center.x,
                (_point.y - _rectangle.height / 2) / matrix.values[3] + r.center.y);
            // A hit inside the fill returns at once; otherwise the point still counts if it lies
            // on the stroke of width lineWidth.
            if (_PathUtil._contain(path, p.x, p.y))
            {
                return true;
            }
            return _PathUtil._containStroke(path, lineWidth, p.x, p.y);
        }
        
        #endregion
    }
    /// <summary>
    /// 表示图形样式的[路径]的定义
    /// </summary>
    public class _PathSymbolDefinition : ISymbolDefinition
    {
        /// <summary>
        /// Never null after construction, because a missing path is replaced by the default
        /// builder's path.
        /// </summary>
        private readonly IPath _path;

        private string _type;
        /// <inheritdoc/>
        public string type { get { return _type; } private set { _type = value; } }

        #region ctor

        /// <summary>
        /// 初始化一个 _PathSymbolDefinition 对象
        /// </summary>
        /// <param name="type">设置 定义类型</param>
        /// <param name="path">设置 路径</param>
        public _PathSymbolDefinition(string type, IPath path)
        {
            this.type = type;
            _path = path != null ? path : _PathBuilder._defaultPathBuilder._buildPath(null);
        }
        #endregion
        #region createSymbol

        /// <summary>
        /// 创建一个 ISymbol 对象
        /// </summary>
        /// <param name="rectangle">ISymbol 的边界</param>
        /// <param name="style">ISymbol 的样式</param>
        /// <param name="angle">ISymbol 的角度[默认为undefined]</param>
        /// <param name="symbolLayout">ISymbol 的排布方式 ptStyle.symbolLayout[默认为undefined]</param>
        /// <returns><see cref="ISymbol"/> 绘制处理图形方式(路径)的样式</returns>
        public ISymbol createSymbol(IRectangle rectangle, IStyle style, double? angle = null, SymbolLayout? symbolLayout = null)
        {
            // The path's bounds in its own coordinates, used both to fit the rectangle and to
            // build the matrix.
            var rectT = _PathBoundRectangleBuilder._defaultPathBoundRectangleBuilder._buildPathBoundRectangle(_path);
            var styleT = _StyleUtility._buildStyle(null, null, null, null, 1, null, false);
            _StyleUtility._applyAllStyle(styleT, style);
            // A null layout is treated as Zoom, which keeps the path's aspect ratio. Other layouts
            // keep the full rectangle, so the separate x and y scales stretch the path.
            if (symbolLayout == null || symbolLayout == SymbolLayout.Zoom)
            {
                rectangle = fitRectangle(rectangle, rectT);
            }
            var matrixT = buildMatrix(rectT, rectangle, angle);
            return new _PathSymbol(_path, styleT, matrixT, rectangle);
        }

        #endregion

        #region other method
        /// <summary>
        /// Applies a translate from the bound center to the target center, then an optional
        /// rotation in degrees about the bound center, then a scale about the bound center. A
        /// zero-width or zero-height bound keeps scale 1 on that axis, which avoids dividing by
        /// zero.
        /// </summary>
        private IMatrix buildMatrix(IRectangle bound, IRectangle target, double? angle)
        {
            var scaleX = bound.width == 0 ? 1 : target.width / bound.width;
            var scaleY = bound.height == 0 ? 1 : target.height / bound.height;
            var matrixT = new Matrix(null);
            matrixT.translate(target.center.x - bound.center.x,
                                (target.center.y - bound.center.y));
            if (angle != null)
            {
                matrixT.rotate(angle.Value * PI / 180, bound.center);
            }
            _MatrixUtility._scaleAt(matrixT, scaleX, scaleY, bound.center);
            return matrixT;
        }
        /// <summary>
        /// Returns the largest rectangle with the bound's width-to-height ratio that fits inside
        /// rectangle, centered in it. For example, a 2 by 1 bound has ratio 2, and in a 100 by 100
        /// rectangle the first try gives width 200. That exceeds 100, so the result is 100 by 50
        /// and top moves down 25. A degenerate bound returns the rectangle unchanged.
        /// </summary>
        private IRectangle fitRectangle(IRectangle rectangle, IRectangle bound)
        {
            if (bound.width == 0 || bound.height == 0)
            {
                return rectangle;
            }
            var ratio = bound.width / bound.height;
            double left = rectangle.left,
                top = rectangle.top,
                width = rectangle.height * ratio,
                height = rectangle.height;
            if (width > rectangle.width)
            {
                width = rectangle.width;
                height = width / ratio;
            }
            var restWidth = rectangle.width - width;
            var restHeight = rectangle.height - height;
            if (restWidth > 0)
            {
                left += restWidth / 2;
            }
            if (restHeight > 0)
            {
                top += restHeight / 2;
            }
            return DrawingFactory.buildRectangle(left,
                top,
                width,
                height);
        }
        #endregion
    }
}
