/*
 * Draws a rectangle described by its center and size, applying the inherited style first and
 * drawing inside a beginTransform/restoreTransform pair with the symbol's matrix.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _BoxSymbol : _BaseSymbol, IBoxSymbol
    {
        public IRectangleShape box { get; private set; }
        public _BoxSymbol(IRectangleShape box, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.box = box;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // Center (10, 20) with size 4 by 6 gives a top-left corner of (8, 17).
            render.drawRect(
                this.box.center.x - this.box.size.width / 2,
                this.box.center.y - this.box.size.height / 2,
                this.box.size.width, this.box.size.height,
                null, this.matrix);
            render.restoreTransform();
        }
    }
}
