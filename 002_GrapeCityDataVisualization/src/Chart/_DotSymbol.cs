/*
 * Defines the dot symbol, which wraps an arc shape and renders it as an ellipse between
 * beginTransform and restoreTransform, after the base render step.
 */
namespace GrapeCity.DataVisualization.Chart
{
    public class _DotSymbol : _BaseSymbol, IDotSymbol
    {
        private IArcShape _dot;

        public IArcShape dot
        {
            get
            {
                return this._dot;
            }
            private set
            {
                this._dot = value;
            }
        }

        public _DotSymbol(IArcShape dot, IStyle style, IMatrix matrix, IRectangle rectangle) : base(style, matrix, rectangle)
        {
            this.dot = dot;
        }

        public override void render(IRender render, IRenderContext context)
        {
            render.beginTransform();
            base.render(render, context);
            // Uses the dot's separate x and y radii, so unequal radii draw an ellipse, and applies
            // the symbol's matrix to the drawing.
            render.drawEllipse(dot.center.x, dot.center.y, dot.xRadius, dot.yRadius, null, matrix);
            render.restoreTransform();
        }
    }
}
