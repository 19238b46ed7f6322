/*
 * Draws a plus sign as two separate line segments. The base symbol renders first inside a
 * beginTransform/restoreTransform pair, then each arm is drawn with the symbol's matrix.
 */
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class PlusSymbol : Symbol, IPlusSymbol
    {
        public IPolylineShape plusLine1 { get; private set; }

        public IPolylineShape plusLine2 { get; private set; }

        public PlusSymbol(
            IPolylineShape line1,
            IPolylineShape line2,
            IStyle style,
            IMatrix matrix,
            IRectangle rectangle)
            : base(style, matrix, rectangle)
        {
            this.plusLine1 = line1;
            this.plusLine2 = line2;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);

            // Only the first two points of each arm are used, and an arm with fewer than two
            // points is skipped rather than indexed out of range.
            if (plusLine1.points.Count >= 2)
            {
                IPoint point1 = plusLine1.points.get(0);
                IPoint point2 = plusLine1.points.get(1);
                render.drawLine(point1.x, point1.y, point2.x, point2.y, null, matrix);
            }

            if (plusLine2.points.Count >= 2)
            {
                IPoint point1 = plusLine2.points.get(0);
                IPoint point2 = plusLine2.points.get(1);
                render.drawLine(point1.x, point1.y, point2.x, point2.y, null, matrix);
            }

            // Pairs with beginTransform above; dropping it would leave the transform state changed
            // for later drawing.
            render.restoreTransform();
        }
    }
}
