/*
 * Triangle marker that draws its three stored points as one polygon, passing the symbol's matrix,
 * which may be null, to the draw call.
 */
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;
using GrapeCity.DataVisualization.Options;


namespace GrapeCity.DataVisualization.Chart
{
    public class TriangleSymbol : Symbol, ITriangleSymbol
    {
        public IPolygonShape triangle { get; private set; }

        public TriangleSymbol(IPolygonShape triangle, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.triangle = triangle;
        }

        public override void render(IRender render, IRenderContext context)
        {
            // The base class applies the style after beginTransform, so the style change sits
            // between beginTransform and restoreTransform.
            render.beginTransform();
            base.render(render, context);

            List<double> triangleX = triangle.points.map(a => a.x);
            List<double> triangleY = triangle.points.map(a => a.y);
            render.drawPolygon(
                triangleX,
                triangleY,
                null,
                matrix);
            render.restoreTransform();
        }
    }
}
