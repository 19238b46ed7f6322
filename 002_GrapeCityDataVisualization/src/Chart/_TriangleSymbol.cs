/*
 * Draws a triangle symbol. render opens a transform scope and lets the base class render. It then
 * splits the polygon's points into parallel x and y lists, in order, and draws them as one polygon
 * through the symbol's matrix before restoring the transform.
 */
using System.Linq;
using GrapeCity.DataVisualization;

namespace GrapeCity.DataVisualization.Chart
{
    public class _TriangleSymbol : _BaseSymbol, ITriangleSymbol, ISymbol
    {
        private IPolygonShape _triangle;
        public IPolygonShape triangle { get { return this._triangle; } private set { this._triangle = value; } }

        public _TriangleSymbol(IPolygonShape triangle, IStyle style, IMatrix matrix, IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.triangle = triangle;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();

            base.render(render, context);

            var x = this.triangle.points.Select(a => a.x).ToList();
            var y = this.triangle.points.Select(a => a.y).ToList();
            render.drawPolygon(x, y, null, this.matrix);

            // Closes the scope opened by beginTransform; the two calls stay paired.
            render.restoreTransform();
        }
    }
}
