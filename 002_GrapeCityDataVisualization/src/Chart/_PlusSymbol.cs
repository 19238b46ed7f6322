/*
 * Holds the two line shapes of a plus sign and draws each as one segment inside a single transform
 * scope, after the base class has applied its part of rendering; the scope is restored at the end
 * so the matrix does not carry into later drawing.
 */
using GrapeCity.DataVisualization.String;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示图形样式[加号]
    /// </summary>
    public class _PlusSymbol : _BaseSymbol, IPlusSymbol
    {
        #region ctor

        private IPolylineShape _plusLine1;
        /// <inheritdoc/>
        public IPolylineShape plusLine1 { get { return _plusLine1; } private set { _plusLine1 = value; } }

        private IPolylineShape _plusLine2;
        /// <inheritdoc/>
        public IPolylineShape plusLine2 { get { return _plusLine2; } private set { _plusLine2 = value; } }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="line1">设置 IPolylineShape</param>
        /// <param name="line2">设置 IPolylineShape</param>
        /// <param name="style">描边属性 和 填充属性</param>
        /// <param name="matrix">矩阵</param>
        /// <param name="rectangle">矩形</param>
        public _PlusSymbol(IPolylineShape line1, IPolylineShape line2, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            plusLine1 = line1;
            plusLine2 = line2;
        }
        #endregion
        #region render

        /// <summary>
        /// 绘制加号形状
        /// </summary>
        /// <param name="render">绘制指定图形</param>
        /// <param name="context">IRenderContext</param>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // Only the first two points of each polyline are drawn. A polyline with fewer than two
            // points is skipped instead of failing, and each line is checked on its own.
            if (plusLine1.points.Count >= 2)
            {
                var start = plusLine1.points.get(0);
                var end = plusLine1.points.get(1);
                // The definition passes a null matrix when no angle was given, so the segment is
                // then drawn in plain rectangle coordinates.
                render.drawLine(start.x, start.y, end.x, end.y, null, matrix);
            }
            if (plusLine2.points.Count >= 2)
            {
                var start = plusLine2.points.get(0);
                var end = plusLine2.points.get(1);
                render.drawLine(start.x, start.y, end.x, end.y, null, matrix);
            }
            render.restoreTransform();
        }
        #endregion
    }
}
