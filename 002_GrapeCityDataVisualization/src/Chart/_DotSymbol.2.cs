/*
 * Holds an arc shape with the base symbol's style, matrix and rectangle, and draws it as an
 * ellipse. Rendering opens a transform scope, lets the base class apply its part, draws the
 * ellipse with the symbol's matrix, then restores the transform so the matrix does not reach later
 * drawing.
 */
using GrapeCity.DataVisualization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 表示图形样式[圆点]
    /// </summary>
    public class _DotSymbol : _BaseSymbol, IDotSymbol
    {
        #region ctor

        private IArcShape _dot;
        /// <inheritdoc/>
        public IArcShape dot{ get { return _dot; } private set { _dot = value; } }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dot">设置圆点</param>
        /// <param name="style">描边属性 和 填充属性</param>
        /// <param name="matrix">矩阵</param>
        /// <param name="rectangle">矩形</param>
        public _DotSymbol(IArcShape dot, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.dot = dot;
        }
        #endregion
        #region render

        /// <summary>
        /// 绘制圆点形状
        /// </summary>
        /// <param name="render">绘制指定图形</param>
        /// <param name="context">IRenderContext</param>
        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // Only the arc's center and its two radii reach drawEllipse; the stroke and fill
            // settings go through the base render call.
            render.drawEllipse(dot.center.x, dot.center.y, dot.xRadius, dot.yRadius, null, matrix);
            render.restoreTransform();
        }

        #endregion
    }
}
