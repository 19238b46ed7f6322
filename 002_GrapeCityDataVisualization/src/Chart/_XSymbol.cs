/*
 * Draws an X symbol from two polylines. render opens a transform scope and draws each line from
 * its first to its second point through the symbol's matrix. It then restores the transform.
 */
using GrapeCity.DataVisualization;

namespace GrapeCity.DataVisualization.Chart
{
    /// <summary>
    /// 标记X由两条分割的线段构成
    /// </summary>
    public class _XSymbol : _BaseSymbol, IXSymbol, ISymbol
    {
        private IPolylineShape _xLine1;
        private IPolylineShape _xLine2;

        public IPolylineShape xLine1 { get { return this._xLine1; } private set { this._xLine1 = value; } }
        public IPolylineShape xLine2 { get { return this._xLine2; } private set { this._xLine2 = value; } }

        public _XSymbol(IPolylineShape line1, IPolylineShape line2, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.xLine1 = line1;
            this.xLine2 = line2;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();

            // A line with fewer than two points is skipped, and points past the second are
            // ignored; base.render runs only in this branch, so it is not called when the first
            // line is skipped.
            if (this.xLine1.points.Count >= 2)
            {
                base.render(render, context);
                var startPoint = this.xLine1.points[0];
                var endPoint = this.xLine1.points[1];
                render.drawLine(startPoint.x, startPoint.y, endPoint.x, endPoint.y, null, this.matrix);
            }

            if (this.xLine2.points.Count >= 2)
            {
                var startPoint = this.xLine2.points[0];
                var endPoint = this.xLine2.points[1];
                render.drawLine(startPoint.x, startPoint.y, endPoint.x, endPoint.y, null, this.matrix);
            }

            // Closes the scope opened by beginTransform; this is reached on every path.
            render.restoreTransform();
        }
    }
}
