/*
 * X marker that draws two separate line segments, each with the symbol's matrix, between
 * beginTransform and restoreTransform.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class XSymbol : Symbol, IXSymbol
    {
        public IPolylineShape xLine1 { get; private set; }
        public IPolylineShape xLine2 { get; private set; }

        public XSymbol(IPolylineShape line1, IPolylineShape line2, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            xLine1 = line1;
            xLine2 = line2;
        }

        public override void render(IRender render, IRenderContext context)
        {
            IPoint point1, point2, point3, point4;
            render.beginTransform();
            base.render(render, context);
            // A line with fewer than two points is skipped rather than failing, and points past
            // the second are ignored, so each line draws as a single segment.
            if (xLine1.points.Count >= 2)
            {
                point1 = xLine1.points[0];
                point2 = xLine1.points[1];
                // Both segments get the same matrix, so any rotation applies to the X as a whole.
                render.drawLine(
                    point1.x,
                    point1.y,
                    point2.x,
                    point2.y,
                    null,
                    matrix);
            }

            if (xLine2.points.Count >= 2)
            {
                point3 = xLine2.points[0];
                point4 = xLine2.points[1];
                render.drawLine(
                    point3.x,
                    point3.y,
                    point4.x,
                    point4.y,
                    null,
                    matrix);
            }
            render.restoreTransform();
        }
    }
}
